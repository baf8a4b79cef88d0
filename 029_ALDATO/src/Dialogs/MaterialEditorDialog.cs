/*
 * A dialog for editing a copy of a material, with a live preview of the result on a sphere drawn
 * in a panel. Setting Material clones the input and loads its values into four colour managers and
 * the shininess and transparency controls. Each control's change handler writes back into the
 * clone and calls UpdatePreview, which applies the material to the sphere and redraws. The
 * graphics device and camera are created when the preview panel's handle is created; the scene is
 * built in Load, which needs both to exist. Ticking the ambient checkbox animates the form height
 * between two precomputed values.
 */
using System;
using ALDATO.Properties;

namespace ALDATO.Dialogs
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinEditors;
	using Aga.Controls.Tree;
	using BrateTor;
	using BrateTor.SimNCApiBasics;
	using BrateTor.SimNCCoreApi;
	using BrateTor.SimNCMachineApi;

	/// <summary>
	/// Callers set Material, HasTransparency and IsNullable before showing the dialog and read
	/// Material after it closes; btClear closes it with DialogResult.No.
	/// </summary>
	public class MaterialEditorDialog : Form
	{
		/// <summary>
		/// Each manager drives one group box and raises ValueChanged; the handlers below copy its
		/// value into the material.
		/// </summary>
		private readonly ColorTrackManager ctmDiffuse;
		private readonly ColorTrackManager ctmAmbient;
		private readonly ColorTrackManager ctmSpecular;
		private readonly ColorTrackManager ctmEmission;

		/// <summary>
		/// These are form heights from the constructor: upperValue is the collapsed height and
		/// lowerValue adds room for the ambient rows.
		/// </summary>
		private readonly int lowerValue;
		private readonly int upperValue;

		private bool hasTransparency = true;
		/// <summary>
		/// Reentrancy flag so that setting numTrans from tbTrans, or the reverse, does not bounce
		/// back into the other handler.
		/// </summary>
		private bool transChanging;

		private readonly Properties.Settings Settings = Properties.Settings.Default;
		/// <summary>
		/// Stays the shared Default instance until the Material setter replaces it with a clone.
		/// </summary>
		private gdml.Nodes.V01_00.Material material = gdml.Nodes.V01_00.Material.Default;
		private MachineNodeShape shape;
		private Solid solid;
		private RenderTree renderTree;
		/// <summary>
		/// Null until Load has built the scene; UpdatePreview uses it as the ready check.
		/// </summary>
		private BrateTor.SimNCApiGfx.ObjectContainer objectContainer;
		private BrateTor.SimNCApiGfx.Gfx gfx;
		private BrateTor.SimNCApiGfx.Camera camera;

		public MaterialEditorDialog()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();

			// diff is the non-client height, so both values are whole-window heights. For example,
			// diff 30, grpEmissive.Bottom 400 and grpDiffuse.Top 8 give upperValue 438; tbAmbR.Top
			// 40 and tbAmbB.Bottom 160 then give lowerValue 438 + 120 + 16 = 574.
			int diff = Height - ClientSize.Height;
			upperValue = grpEmissive.Bottom + grpDiffuse.Top + diff;
			lowerValue = upperValue + tbAmbB.Bottom - tbAmbR.Top + grpDiffuse.Top*2;

			// Ties the lifetime of gfx and camera to the native window of the preview panel.
			preview.HandleCreated += preview_HandleCreated;
			preview.HandleDestroyed += preview_HandleDestroyed;

			ctmDiffuse = new ColorTrackManager(this.grpDiffuse, A.j.fx(108371));
			ctmDiffuse.ValueChanged += ctmDiffuse_ValueChanged;
			ctmAmbient = new ColorTrackManager(this.grpAmbient, A.j.fx(108380));
			ctmAmbient.ValueChanged += ctmAmbient_ValueChanged;
			ctmSpecular = new ColorTrackManager(this.grpSpecular, A.j.fx(108387));
			ctmSpecular.ValueChanged += ctmSpecular_ValueChanged;
			ctmEmission = new ColorTrackManager(this.grpEmissive, A.j.fx(108396));
			ctmEmission.ValueChanged += ctmEmission_ValueChanged;

			tbShine.ValueChanged += tbShine_ValueChanged;
			numShine.ValueChanged += numShine_ValueChanged;
			numShine.EditorSpinButtonClick += numShine_EditorSpinButtonClick;

			tbTrans.ValueChanged += tbTrans_ValueChanged;
			numTrans.ValueChanged += numTrans_ValueChanged;

			// Starts collapsed; the Shown handler then applies the checkbox state.
			Height = upperValue;
		}

		/// <summary>
		/// 0.75 s is 7,500,000 ticks, the duration of one height animation.
		/// </summary>
		private static readonly double animationTicks =
			TimeSpan.FromSeconds(.75).Ticks;

		public bool HasTransparency
		{
			get => hasTransparency;
			// Hides or shows the transparency group together with storing the flag.
			set => grpTransparency.Visible = hasTransparency = value;
		}

		private void ctmDiffuse_ValueChanged(object sender, EventArgs e)
		{
			Material.Color = ctmDiffuse.Value;
			UpdatePreview();
		}

		private void ctmAmbient_ValueChanged(object sender, EventArgs e)
		{
			// A disabled ambient manager stores null, so ApiMaterial passes no ambient colour.
			Material.Ambient =
				ctmAmbient.Enabled ? ctmAmbient.Value : (Color?) null;
			UpdatePreview();
		}

		private void ctmSpecular_ValueChanged(object sender, EventArgs e)
		{
			Material.SpecularIntensity = ctmSpecular.Value;
			UpdatePreview();
		}

		private void ctmEmission_ValueChanged(object sender, EventArgs e)
		{
			Material.Emissive = ctmEmission.Value;
			UpdatePreview();
		}

		private void tbShine_ValueChanged(object sender, EventArgs e)
		{
			// The trackbar holds shininess times 100 (max 12800 for numShine's max 128). For
			// example, 2050 becomes 20.5.
			Material.Shininess = tbShine.Value / 100.0;
			numShine.Value = Material.Shininess;
			UpdatePreview();
		}

		private void numShine_ValueChanged(object sender, EventArgs e)
		{
			Material.Shininess = (double) numShine.Value;
			tbShine.Value = (int) (Material.Shininess * 100.0);
			UpdatePreview();
		}

		private void tbTrans_ValueChanged(object sender, EventArgs e)
		{
			if (transChanging)
			{
				return;
			}

			try
			{
				transChanging = true;
				// Convert.ToByte throws outside 0..255, which matches the trackbar's range.
				Material.Transparency = Convert.ToByte(tbTrans.Value);

				// Byte to percent, rounded half up and clamped. For example, 128 * 100 / 255 =
				// 50.196, which floors to 50 after adding 0.5.
				numTrans.Value = Math.Max(0, Math.Min(Math.Floor(
					Convert.ToDouble(tbTrans.Value) * 100 / 255 + 0.5), 100));
				UpdatePreview();
			}
			finally
			{
				transChanging = false;
			}
		}

		private void numTrans_ValueChanged(object sender, EventArgs e)
		{
			if (transChanging)
			{
				return;
			}

			try
			{
				transChanging = true;
				// Percent to byte, the inverse. For example, 50 * 255 / 100 = 127.5, plus 0.5
				// floors to 128, so 128 survives the round trip.
				Material.Transparency = (byte) Math.Max(0, Math.Min(Math.Floor(
					Convert.ToDouble(numTrans.Value) * 255 / 100 + 0.5), 255));

				tbTrans.Value = Material.Transparency;
				UpdatePreview();
			}
			finally
			{
				transChanging = false;
			}
		}

		private void UpdatePreview()
		{
			// Changes made before Load, such as by the Material setter, only update fields and
			// controls.
			if (objectContainer == null)
			{
				return;
			}

			var nodeData = new SMachineNodeData(shape);
			BSInfo.Throw(renderTree.SetOverrideMaterial(nodeData,
				ApiMaterial, 1.0, false));

			BSInfo.Throw(gfx.Redraw());
		}

		private void preview_HandleCreated(object sender, EventArgs e)
		{
			if (DesignMode)
			{
				return;
			}

			// No native graphics objects are created in the designer. The camera must exist before
			// Gfx.Create, which binds it to the panel's window handle.
			BSInfo.Throw(BrateTor.SimNCApiGfx.Camera.Create(true, out camera));
			BSInfo.Throw(BrateTor.SimNCApiGfx.Gfx.Create(
				preview.Handle, camera, out gfx));

			var ret = gfx.SetAdvancedFeaturesSettings(true, 0, true); // enabled, quality, stencilBuffer
			gfx.SetBackgroundColor(new BrateTor.SimNCApiBasics.SColor(Settings.View_BackColor1));
			ret = gfx.ForwardMouseEvents(preview.Handle);
		}

		private void preview_HandleDestroyed(object sender, EventArgs e)
		{
			if (DesignMode)
			{
				return;
			}

			// Nulling the fields lets the later Dispose skip these objects.
			if (gfx != null)
			{
				gfx.Dispose();
				gfx = null;
			}

			if (camera != null)
			{
				camera.Dispose();
				camera = null;
			}
		}

		public gdml.Nodes.V01_00.Material Material
		{
			get => material;
			set
			{
				// Editing works on a clone, so the caller's object is untouched until they read
				// Material back. A null value throws NullReferenceException from Clone; a clone of
				// another type throws ArgumentException.
				material = value.Clone() as gdml.Nodes.V01_00.Material;
				if (material == null)
				{
					throw new ArgumentException();
				}

				ctmDiffuse.Value = material.Color;

				if (material.Ambient.HasValue)
				{
					ctmAmbient.Value = material.Ambient.Value;
					ctmAmbient.Enabled = true;
				}
				else
				{
					// With no ambient colour, the manager shows the diffuse colour but is
					// disabled.
					ctmAmbient.Value = material.Color;
					ctmAmbient.Enabled = false;
				}

				ctmSpecular.Value = material.SpecularIntensity;

				// Clamped into the trackbar's range: shininess 200 gives 20000, which becomes
				// 12800.
				tbShine.Value = Math.Max(tbShine.MinValue, Math.Min(
					(int) (material.Shininess * 100), tbShine.MaxValue));

				tbTrans.Value = Math.Max(tbTrans.MinValue, Math.Min(
					material.Transparency, tbTrans.MaxValue));

				ctmEmission.Value = material.Emissive;
			}
		}

		internal double TransparencyAsDouble
		{
			get
			{
				// Zero gives the special value -1 rather than 1.0 from the formula below.
				if (Material.Transparency == 0)
				{
					return -1;
				}

				// Inverts the byte: 51 gives (255 - 51) / 255 = 0.8, and 255 gives 0.
				return (255 - Material.Transparency) / 255.0;
			}
		}

		/// <summary>
		/// Builds a new SMaterial from the current clone on every read.
		/// </summary>
		internal SMaterial ApiMaterial =>
			new SMaterial(Material.Color, TransparencyAsDouble, Material.Shininess,
				Material.SpecularIntensity, Material.Ambient, Material.Emissive);

		public bool IsNullable
		{
			get => btClear.Visible;
			set => btClear.Visible = value;
		}

		/// <summary>
		/// Builds the preview scene from a solid created by sd.SetSphere(10) at accuracy 0.05, made
		/// the root of a machine description. It wraps that in a render tree and object container,
		/// and attaches the container to gfx, which preview_HandleCreated must already have set.
		/// The camera looks along -Z with +Y up from (0,0,1) and is fitted to the shape's bounding
		/// box before the current material is applied. desc is not disposed here; Dispose destroys
		/// it through the root node's parent.
		/// </summary>
		private void MaterialEditorDialog_Load(object sender, EventArgs e)
		{
			MachineDescription desc;
			BSInfo.Throw(MachineDescription.Create(out desc));

			BSInfo.Throw(MachineNodeShape.Create(out shape));

			SolidDescription sd;
			BSInfo.Throw(SolidDescription.Create(out sd));
			BSInfo.Throw(sd.SetAccuracy(0.05));
			BSInfo.Throw(sd.SetSphere(10));

			BSInfo.Throw(Solid.Create(sd, sd, false, out solid));
			// The description is only needed to create the solid.
			sd.Dispose();

			BSInfo.Throw(shape.SetSolid(solid));
			BSInfo.Throw(desc.SetRootNode(shape));

			BSInfo.Throw(RenderTree.Create(desc, out renderTree));

			BSInfo.Throw(BrateTor.SimNCApiGfx.ObjectContainer.Create(out objectContainer));
			uint id;
			BSInfo.Throw(objectContainer.Add(renderTree, null, true, out id));
			
			BSInfo.Throw(gfx.AddObjectContainer(objectContainer, true, out id));
			SPoint3 min, max;
			BSInfo.Throw(shape.GetBoundingBox(out min, out max));
			BSInfo.Throw(camera.SetLookAt(SVector3.Z_AXIS_NEG, SVector3.Y_AXIS_POS, 1.0));
			BSInfo.Throw(camera.SetPosition(new SPoint3(0, 0, 1)));
			BSInfo.Throw(camera.SetRotationCenter(SPoint3.ORIGIN));
			BSInfo.Throw(camera.SetBoundingBox(min, max));
			BSInfo.Throw(camera.AdjustViewDistanceToBox(min, max));
			var nodeData = new SMachineNodeData(shape);
			BSInfo.Throw(renderTree.SetOverrideMaterial(nodeData,
				ApiMaterial, 1.0, true));
			BSInfo.Throw(gfx.ForceRedraw());
		}

		/// <summary>
		/// Expanding reveals the ambient controls only when the animation ends, in timer_Tick.
		/// Collapsing hides them first so they do not overlap the shrinking area. A startTime of 0
		/// tells the next tick to record the start.
		/// </summary>
		private void chAmbEnabled_CheckedChanged(object sender, EventArgs e)
		{
			if (chAmbEnabled.Checked)
			{
				startValue = Height;
				stopValue = lowerValue;
				startTime = 0;
			}
			else
			{
				startValue = Height;
				stopValue = upperValue;
				startTime = 0;

				ShowHideAmbient();
			}

			if (doAnimation)
			{
				timer.Start();
			}
			else
			{
				// Before the form is shown, the height jumps straight to the target.
				Height = (int) stopValue;
			}
		}

		private void ShowHideAmbient()
		{
			// Every child of the ambient group except the checkbox follows the checkbox state.
			foreach (var ctrl in from Control ctrl in grpAmbient.Controls
				where ctrl != chAmbEnabled
				select ctrl)
			{
				ctrl.Visible = chAmbEnabled.Checked;
			}
		}

		private double startValue;
		private double stopValue;
		private long startTime;
		private bool doAnimation;

		private void timer_Tick(object sender, EventArgs e)
		{
			var now = DateTime.Now;
			var currentTime = now.Ticks;
			// The first tick only records the start, so the animation time runs from the first
			// tick.
			if (startTime == 0)
			{
				startTime = currentTime;
				return;
			}

			var relativeComplete = (currentTime - startTime) / animationTicks;
			if (relativeComplete >= 1)
			{
				timer.Stop();
				relativeComplete = 1;

				if (chAmbEnabled.Checked)
				{
					ShowHideAmbient();
				}
			}

			// Linear interpolation: start 438 and stop 574, after 0.375 s (half of 0.75 s), give
			// 506.
			var value = startValue * (1 - relativeComplete) +
				stopValue * relativeComplete;
			Height = (int) Math.Floor(value + 0.5);
		}

		private void MaterialEditorDialog_Shown(object sender, EventArgs e)
		{
			// Applies the initial checkbox state without animation; later toggles animate.
			chAmbEnabled_CheckedChanged(chAmbEnabled, EventArgs.Empty);
			doAnimation = true;
		}

		/// <summary>
		/// At values up to 10 the step becomes a tenth. The value first snaps onto the step grid in
		/// the spin direction. When BS.IsEqual holds for the snapped and current values, it moves
		/// by a whole step instead. For example, with increment 1 and value 3.47, SpinUp uses 0.1
		/// and gives Math.Ceiling(34.7) * 0.1 = 3.5.
		/// </summary>
		private void numShine_EditorSpinButtonClick(object sender,
			SpinButtonClickEventArgs e)
		{
			var value = (double) numShine.Value;
			var backupValue = value;
			var increment = (double) numShine.SpinIncrement;

			if (value <= 10.0)
			{
				increment = increment / 10;
			}

			try
			{
				switch (e.ButtonType)
				{
					case SpinButtonItem.SpinDown:

						backupValue = Math.Floor(backupValue / increment) *
							increment;

						break;

					case SpinButtonItem.SpinUp:

							backupValue = Math.Ceiling(backupValue / increment) *
							increment;
							break;
				}

				var tooClose = BS.IsEqual(backupValue, value);
				if (!tooClose)
				{
					return;
				}

				switch (e.ButtonType)
				{
					case SpinButtonItem.SpinDown:

						backupValue = (double) numShine.Value - increment;
						break;

					case SpinButtonItem.SpinUp:

							backupValue = (double) numShine.Value + increment;
							break;
				}
			}
			finally
			{
				// This runs even after the early return, so a snapped value is also clamped to the
				// editor's min and max and applied.
				var min = (int) numShine.MinValue;
				var max = (int) numShine.MaxValue;
				numShine.Value = Math.Max(min, Math.Min(backupValue, max));
			}
		}

		#region Disposing

		/// <summary>
		/// The container is cleared before disposal. The root node is fetched before the render
		/// tree goes, and its parent is then destroyed recursively. gfx and camera may already be
		/// null from preview_HandleDestroyed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				components?.Dispose();

				if (objectContainer != null)
				{
					var result = objectContainer.Clear();
					objectContainer.Dispose();
					objectContainer = null;
				}

				if (renderTree != null)
				{
					MachineNodeBase nodeBase;
					var result = renderTree.GetRootNode(out nodeBase);
					renderTree.Dispose();

					if (nodeBase != null)
					{
						BaseClass parent;
						result = nodeBase.GetAnyParent(out parent);
						BrateTor.SimNCMachineApi.Global.DestroyRecursive(parent);
					}
				}

				ctmAmbient?.Dispose();
				ctmDiffuse?.Dispose();
				ctmEmission?.Dispose();
				ctmSpecular?.Dispose();
				shape?.Dispose();
				solid?.Dispose();
				gfx?.Dispose();
				camera?.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Designer Support

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			var resources = new ComponentResourceManager(typeof(MaterialEditorDialog));
			var ugbrwBrowse_ControlPanel_Panel_SplitterParent_plEditors_Minimized_Panel_0_yScrollBar_SpinUp_btn = new SpinEditorButton();
			fillPanel = new Infragistics.Win.Misc.UltraPanel();
			grpDiffuse = new Infragistics.Win.Misc.UltraGroupBox();
			chDiffEnabled = new UltraCheckEditor();
			cpDiff = new UltraColorPicker();
			lbDiffR = new Infragistics.Win.Misc.UltraLabel();
			tbDiffR = new UltraTrackBar();
			numDiffR = new UltraNumericEditor();
			lbDiffG = new Infragistics.Win.Misc.UltraLabel();
			tbDiffG = new UltraTrackBar();
			numDiffG = new UltraNumericEditor();
			lbDiffB = new Infragistics.Win.Misc.UltraLabel();
			tbDiffB = new UltraTrackBar();
			numDiffB = new UltraNumericEditor();
			lbDiffH = new Infragistics.Win.Misc.UltraLabel();
			tbDiffH = new UltraTrackBar();
			numDiffH = new UltraNumericEditor();
			lbDiffS = new Infragistics.Win.Misc.UltraLabel();
			tbDiffS = new UltraTrackBar();
			numDiffS = new UltraNumericEditor();
			lbDiffV = new Infragistics.Win.Misc.UltraLabel();
			tbDiffV = new UltraTrackBar();
			numDiffV = new UltraNumericEditor();
			grpAmbient = new Infragistics.Win.Misc.UltraGroupBox();
			chAmbEnabled = new UltraCheckEditor();
			cpAmb = new UltraColorPicker();
			numAmbV = new UltraNumericEditor();
			numAmbB = new UltraNumericEditor();
			lbAmbB = new Infragistics.Win.Misc.UltraLabel();
			numAmbS = new UltraNumericEditor();
			lbAmbG = new Infragistics.Win.Misc.UltraLabel();
			numAmbG = new UltraNumericEditor();
			lbAmbV = new Infragistics.Win.Misc.UltraLabel();
			numAmbH = new UltraNumericEditor();
			lbAmbS = new Infragistics.Win.Misc.UltraLabel();
			numAmbR = new UltraNumericEditor();
			lbAmbH = new Infragistics.Win.Misc.UltraLabel();
			lbAmbR = new Infragistics.Win.Misc.UltraLabel();
			tbAmbV = new UltraTrackBar();
			tbAmbB = new UltraTrackBar();
			tbAmbS = new UltraTrackBar();
			tbAmbG = new UltraTrackBar();
			tbAmbH = new UltraTrackBar();
			tbAmbR = new UltraTrackBar();
			grpSpecular = new Infragistics.Win.Misc.UltraGroupBox();
			numSpecV = new UltraNumericEditor();
			chSpecEnabled = new UltraCheckEditor();
			lbSpecB = new Infragistics.Win.Misc.UltraLabel();
			numSpecB = new UltraNumericEditor();
			lbSpecG = new Infragistics.Win.Misc.UltraLabel();
			lbSpecV = new Infragistics.Win.Misc.UltraLabel();
			numSpecS = new UltraNumericEditor();
			lbSpecS = new Infragistics.Win.Misc.UltraLabel();
			lbSpecH = new Infragistics.Win.Misc.UltraLabel();
			numSpecG = new UltraNumericEditor();
			lbSpecR = new Infragistics.Win.Misc.UltraLabel();
			cpSpec = new UltraColorPicker();
			numSpecH = new UltraNumericEditor();
			tbSpecV = new UltraTrackBar();
			tbSpecB = new UltraTrackBar();
			numSpecR = new UltraNumericEditor();
			tbSpecS = new UltraTrackBar();
			tbSpecG = new UltraTrackBar();
			tbSpecH = new UltraTrackBar();
			tbSpecR = new UltraTrackBar();
			grpEmissive = new Infragistics.Win.Misc.UltraGroupBox();
			numEmV = new UltraNumericEditor();
			chEmEnabled = new UltraCheckEditor();
			lbEmB = new Infragistics.Win.Misc.UltraLabel();
			lbEmG = new Infragistics.Win.Misc.UltraLabel();
			numEmB = new UltraNumericEditor();
			lbEmV = new Infragistics.Win.Misc.UltraLabel();
			lbEmS = new Infragistics.Win.Misc.UltraLabel();
			lbEmH = new Infragistics.Win.Misc.UltraLabel();
			numEmS = new UltraNumericEditor();
			lbEmR = new Infragistics.Win.Misc.UltraLabel();
			cpEm = new UltraColorPicker();
			tbEmV = new UltraTrackBar();
			numEmG = new UltraNumericEditor();
			tbEmB = new UltraTrackBar();
			tbEmS = new UltraTrackBar();
			tbEmG = new UltraTrackBar();
			numEmH = new UltraNumericEditor();
			tbEmH = new UltraTrackBar();
			tbEmR = new UltraTrackBar();
			numEmR = new UltraNumericEditor();
			preview = new Panel();
			grpTransparency = new Infragistics.Win.Misc.UltraGroupBox();
			tbTrans = new UltraTrackBar();
			numTrans = new UltraNumericEditor();
			grpShine = new Infragistics.Win.Misc.UltraGroupBox();
			tbShine = new UltraTrackBar();
			numShine = new UltraNumericEditor();
			btClear = new Infragistics.Win.Misc.UltraButton();
			btCancel = new Infragistics.Win.Misc.UltraButton();
			btOK = new Infragistics.Win.Misc.UltraButton();
			ultraFormManager = new Infragistics.Win.UltraWinForm.UltraFormManager(components);
			_MaterialEditorDialog_UltraFormManager_Dock_Area_Left = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
			_MaterialEditorDialog_UltraFormManager_Dock_Area_Right = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
			_MaterialEditorDialog_UltraFormManager_Dock_Area_Top = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
			_MaterialEditorDialog_UltraFormManager_Dock_Area_Bottom = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
			timer = new Timer(components);
			fillPanel.ClientArea.SuspendLayout();
			fillPanel.SuspendLayout();
			((ISupportInitialize)grpDiffuse).BeginInit();
			grpDiffuse.SuspendLayout();
			((ISupportInitialize)chDiffEnabled).BeginInit();
			((ISupportInitialize)cpDiff).BeginInit();
			((ISupportInitialize)tbDiffR).BeginInit();
			((ISupportInitialize)numDiffR).BeginInit();
			((ISupportInitialize)tbDiffG).BeginInit();
			((ISupportInitialize)numDiffG).BeginInit();
			((ISupportInitialize)tbDiffB).BeginInit();
			((ISupportInitialize)numDiffB).BeginInit();
			((ISupportInitialize)tbDiffH).BeginInit();
			((ISupportInitialize)numDiffH).BeginInit();
			((ISupportInitialize)tbDiffS).BeginInit();
			((ISupportInitialize)numDiffS).BeginInit();
			((ISupportInitialize)tbDiffV).BeginInit();
			((ISupportInitialize)numDiffV).BeginInit();
			((ISupportInitialize)grpAmbient).BeginInit();
			grpAmbient.SuspendLayout();
			((ISupportInitialize)chAmbEnabled).BeginInit();
			((ISupportInitialize)cpAmb).BeginInit();
			((ISupportInitialize)numAmbV).BeginInit();
			((ISupportInitialize)numAmbB).BeginInit();
			((ISupportInitialize)numAmbS).BeginInit();
			((ISupportInitialize)numAmbG).BeginInit();
			((ISupportInitialize)numAmbH).BeginInit();
			((ISupportInitialize)numAmbR).BeginInit();
			((ISupportInitialize)tbAmbV).BeginInit();
			((ISupportInitialize)tbAmbB).BeginInit();
			((ISupportInitialize)tbAmbS).BeginInit();
			((ISupportInitialize)tbAmbG).BeginInit();
			((ISupportInitialize)tbAmbH).BeginInit();
			((ISupportInitialize)tbAmbR).BeginInit();
			((ISupportInitialize)grpSpecular).BeginInit();
			grpSpecular.SuspendLayout();
			((ISupportInitialize)numSpecV).BeginInit();
			((ISupportInitialize)chSpecEnabled).BeginInit();
			((ISupportInitialize)numSpecB).BeginInit();
			((ISupportInitialize)numSpecS).BeginInit();
			((ISupportInitialize)numSpecG).BeginInit();
			((ISupportInitialize)cpSpec).BeginInit();
			((ISupportInitialize)numSpecH).BeginInit();
			((ISupportInitialize)tbSpecV).BeginInit();
			((ISupportInitialize)tbSpecB).BeginInit();
			((ISupportInitialize)numSpecR).BeginInit();
			((ISupportInitialize)tbSpecS).BeginInit();
			((ISupportInitialize)tbSpecG).BeginInit();
			((ISupportInitialize)tbSpecH).BeginInit();
			((ISupportInitialize)tbSpecR).BeginInit();
			((ISupportInitialize)grpEmissive).BeginInit();
			grpEmissive.SuspendLayout();
			((ISupportInitialize)numEmV).BeginInit();
			((ISupportInitialize)chEmEnabled).BeginInit();
			((ISupportInitialize)numEmB).BeginInit();
			((ISupportInitialize)numEmS).BeginInit();
			((ISupportInitialize)cpEm).BeginInit();
			((ISupportInitialize)tbEmV).BeginInit();
			((ISupportInitialize)numEmG).BeginInit();
			((ISupportInitialize)tbEmB).BeginInit();
			((ISupportInitialize)tbEmS).BeginInit();
			((ISupportInitialize)tbEmG).BeginInit();
			((ISupportInitialize)numEmH).BeginInit();
			((ISupportInitialize)tbEmH).BeginInit();
			((ISupportInitialize)tbEmR).BeginInit();
			((ISupportInitialize)numEmR).BeginInit();
			((ISupportInitialize)grpTransparency).BeginInit();
			grpTransparency.SuspendLayout();
			((ISupportInitialize)tbTrans).BeginInit();
			((ISupportInitialize)numTrans).BeginInit();
			((ISupportInitialize)grpShine).BeginInit();
			grpShine.SuspendLayout();
			((ISupportInitialize)tbShine).BeginInit();
			((ISupportInitialize)numShine).BeginInit();
			((ISupportInitialize)ultraFormManager).BeginInit();
			SuspendLayout();
			//
			// fillPanel
			//
			resources.ApplyResources(fillPanel, "fillPanel");
			//
			// fillPanel.ClientArea
			//
			resources.ApplyResources(fillPanel.ClientArea, "fillPanel.ClientArea");
			fillPanel.ClientArea.Controls.Add(grpDiffuse);
			fillPanel.ClientArea.Controls.Add(grpAmbient);
			fillPanel.ClientArea.Controls.Add(grpSpecular);
			fillPanel.ClientArea.Controls.Add(grpEmissive);
			fillPanel.ClientArea.Controls.Add(preview);
			fillPanel.ClientArea.Controls.Add(grpTransparency);
			fillPanel.ClientArea.Controls.Add(grpShine);
			fillPanel.ClientArea.Controls.Add(btClear);
			fillPanel.ClientArea.Controls.Add(btCancel);
			fillPanel.ClientArea.Controls.Add(btOK);
			fillPanel.Cursor = Cursors.Default;
			fillPanel.Name = "fillPanel";
			//
			// grpDiffuse
			//
			resources.ApplyResources(grpDiffuse, "grpDiffuse");
			grpDiffuse.Controls.Add(chDiffEnabled);
			grpDiffuse.Controls.Add(cpDiff);
			grpDiffuse.Controls.Add(lbDiffR);
			grpDiffuse.Controls.Add(tbDiffR);
			grpDiffuse.Controls.Add(numDiffR);
			grpDiffuse.Controls.Add(lbDiffG);
			grpDiffuse.Controls.Add(tbDiffG);
			grpDiffuse.Controls.Add(numDiffG);
			grpDiffuse.Controls.Add(lbDiffB);
			grpDiffuse.Controls.Add(tbDiffB);
			grpDiffuse.Controls.Add(numDiffB);
			grpDiffuse.Controls.Add(lbDiffH);
			grpDiffuse.Controls.Add(tbDiffH);
			grpDiffuse.Controls.Add(numDiffH);
			grpDiffuse.Controls.Add(lbDiffS);
			grpDiffuse.Controls.Add(tbDiffS);
			grpDiffuse.Controls.Add(numDiffS);
			grpDiffuse.Controls.Add(lbDiffV);
			grpDiffuse.Controls.Add(tbDiffV);
			grpDiffuse.Controls.Add(numDiffV);
			grpDiffuse.Name = "grpDiffuse";
			//
			// chDiffEnabled
			//
			resources.ApplyResources(chDiffEnabled, "chDiffEnabled");
			chDiffEnabled.Checked = true;
			chDiffEnabled.CheckState = CheckState.Checked;
			chDiffEnabled.Name = "chDiffEnabled";
			//
			// cpDiff
			//
			resources.ApplyResources(cpDiff, "cpDiff");
			cpDiff.DisplayStyle = EmbeddableElementDisplayStyle.Office2010;
			cpDiff.Name = "cpDiff";
			cpDiff.Style = Infragistics.Win.UltraColorPalette.ColorPickerEditorStyle.Advanced;
			//
			// lbDiffR
			//
			resources.ApplyResources(lbDiffR, "lbDiffR");
			lbDiffR.Name = "lbDiffR";
			//
			// tbDiffR
			//
			resources.ApplyResources(tbDiffR, "tbDiffR");
			tbDiffR.ButtonSettings.ShowIncrementButtons = DefaultableBoolean.False;
			tbDiffR.ButtonSettings.ShowMinMaxButtons = DefaultableBoolean.False;
			tbDiffR.LargeChange = 8;
			tbDiffR.MaxValue = 255;
			tbDiffR.MidpointSettings.Location = TickmarkLocation.Left;
			tbDiffR.MidpointSettings.Thickness = 2;
			tbDiffR.MidpointSettings.Visible = DefaultableBoolean.False;
			tbDiffR.Name = "tbDiffR";
			tbDiffR.Padding = new Size(0, 0);
			tbDiffR.TickmarkSettingsMajor.Extent = 10;
			tbDiffR.TickmarkSettingsMajor.Frequency = 24;
			tbDiffR.TickmarkSettingsMinor.Visible = DefaultableBoolean.False;
			tbDiffR.TrackClickAction = TrackClickAction.LargeChange;
			tbDiffR.TrackThickness = 13;
			tbDiffR.UseOsThemes = DefaultableBoolean.False;
			//
			// numDiffR
			//
			resources.ApplyResources(numDiffR, "numDiffR");
			numDiffR.DisplayStyle = EmbeddableElementDisplayStyle.Office2010;
			numDiffR.MaskInput = "nn{CURRENCY}";
			numDiffR.MaxValue = 255;
			numDiffR.MinValue = 0;
			numDiffR.Name = "numDiffR";
			numDiffR.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;
			numDiffR.Value = 50;
			//
			// lbDiffG
			//
			resources.ApplyResources(lbDiffG, "lbDiffG");
			lbDiffG.Name = "lbDiffG";
			//
			// tbDiffG
			//
			resources.ApplyResources(tbDiffG, "tbDiffG");
			tbDiffG.ButtonSettings.ShowIncrementButtons = DefaultableBoolean.False;
			tbDiffG.ButtonSettings.ShowMinMaxButtons = DefaultableBoolean.False;
			tbDiffG.LargeChange = 8;
			tbDiffG.MaxValue = 255;
			tbDiffG.MidpointSettings.Location = TickmarkLocation.Left;
			tbDiffG.MidpointSettings.Thickness = 2;
			tbDiffG.MidpointSettings.Visible = DefaultableBoolean.False;
			tbDiffG.Name = "tbDiffG";
			tbDiffG.Padding = new Size(0, 0);
			tbDiffG.TickmarkSettingsMajor.Extent = 10;
			tbDiffG.TickmarkSettingsMajor.Frequency = 24;
			tbDiffG.TickmarkSettingsMinor.Visible = DefaultableBoolean.False;
			tbDiffG.TrackClickAction = TrackClickAction.LargeChange;
			tbDiffG.TrackThickness = 15;
			tbDiffG.UseOsThemes = DefaultableBoolean.False;
			//
			// numDiffG
			//
			resources.ApplyResources(numDiffG, "numDiffG");
			numDiffG.DisplayStyle = EmbeddableElementDisplayStyle.Office2010;
			numDiffG.MaskInput = "nn{CURRENCY}";
			numDiffG.MaxValue = 255;
			numDiffG.MinValue = 0;
			numDiffG.Name = "numDiffG";
			numDiffG.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;
			numDiffG.Value = 50;
			//
			// lbDiffB
			//
			resources.ApplyResources(lbDiffB, "lbDiffB");
			lbDiffB.Name = "lbDiffB";
			//
			// tbDiffB
			//
			resources.ApplyResources(tbDiffB, "tbDiffB");
			tbDiffB.ButtonSettings.ShowIncrementButtons = DefaultableBoolean.False;
			tbDiffB.ButtonSettings.ShowMinMaxButtons = DefaultableBoolean.False;
			tbDiffB.LargeChange = 8;
			tbDiffB.MaxValue = 255;
			tbDiffB.MidpointSettings.Location = TickmarkLocation.Left;
			tbDiffB.MidpointSettings.Thickness = 2;
			tbDiffB.MidpointSettings.Visible = DefaultableBoolean.False;
			tbDiffB.Name = "tbDiffB";
			tbDiffB.Padding = new Size(0, 0);
			tbDiffB.TickmarkSettingsMajor.Extent = 10;
			tbDiffB.TickmarkSettingsMajor.Frequency = 24;
			tbDiffB.TickmarkSettingsMinor.Visible = DefaultableBoolean.False;
			tbDiffB.TrackClickAction = TrackClickAction.LargeChange;
			tbDiffB.TrackThickness = 15;
			tbDiffB.UseOsThemes = DefaultableBoolean.False;
			//
			// numDiffB
			//
			resources.ApplyResources(numDiffB, "numDiffB");
			numDiffB.DisplayStyle = EmbeddableElementDisplayStyle.Office2010;
			numDiffB.MaskInput = "nn{CURRENCY}";
			numDiffB.MaxValue = 255;
			numDiffB.MinValue = 0;
			numDiffB.Name = "numDiffB";
			numDiffB.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;
			numDiffB.Value = 50;
			//
			// lbDiffH
			//
			resources.ApplyResources(lbDiffH, "lbDiffH");
			lbDiffH.Name = "lbDiffH";
			//
			// tbDiffH
			//
			resources.ApplyResources(tbDiffH, "tbDiffH");
			tbDiffH.ButtonSettings.ShowIncrementButtons = DefaultableBoolean.False;
			tbDiffH.ButtonSettings.ShowMinMaxButtons = DefaultableBoolean.False;
			tbDiffH.LargeChange = 30;
			tbDiffH.MaxValue = 359;
			tbDiffH.MidpointSettings.Location = TickmarkLocation.Left;
			tbDiffH.MidpointSettings.Thickness = 2;
			tbDiffH.MidpointSettings.Visible = DefaultableBoolean.False;
			tbDiffH.Name = "tbDiffH";
			tbDiffH.Padding = new Size(0, 0);
			tbDiffH.TickmarkSettingsMajor.Extent = 10;
			tbDiffH.TickmarkSettingsMajor.Frequency = 24;
			tbDiffH.TickmarkSettingsMinor.Visible = DefaultableBoolean.False;
			tbDiffH.TrackClickAction = TrackClickAction.LargeChange;
			tbDiffH.TrackThickness = 15;
			tbDiffH.UseOsThemes = DefaultableBoolean.False;
			//
			// numDiffH
			//
			resources.ApplyResources(numDiffH, "numDiffH");
			numDiffH.DisplayStyle = EmbeddableElementDisplayStyle.Office2010;
			numDiffH.MaskInput = "nn{CURRENCY}";
			numDiffH.MaxValue = 359;
			numDiffH.MinValue = 0;
			numDiffH.Name = "numDiffH";
			numDiffH.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;
			numDiffH.Value = 50;
			//
			// lbDiffS
			//
			resources.ApplyResources(lbDiffS, "lbDiffS");
			lbDiffS.Name = "lbDiffS";
			//
			// tbDiffS
			//
			resources.ApplyResources(tbDiffS, "tbDiffS");
			tbDiffS.ButtonSettings.ShowIncrementButtons = DefaultableBoolean.False;
			tbDiffS.ButtonSettings.ShowMinMaxButtons = DefaultableBoolean.False;
			tbDiffS.LargeChange = 8;
			tbDiffS.MaxValue = 255;
			tbDiffS.MidpointSettings.Location = TickmarkLocation.Left;
			tbDiffS.MidpointSettings.Thickness = 2;
			tbDiffS.MidpointSettings.Visible = DefaultableBoolean.False;
			tbDiffS.Name = "tbDiffS";
			tbDiffS.Padding = new Size(0, 0);
			tbDiffS.TickmarkSettingsMajor.Extent = 10;
			tbDiffS.TickmarkSettingsMajor.Frequency = 24;
			tbDiffS.TickmarkSettingsMinor.Visible = DefaultableBoolean.False;
			tbDiffS.TrackClickAction = TrackClickAction.LargeChange;
			tbDiffS.TrackThickness = 15;
			tbDiffS.UseOsThemes = DefaultableBoolean.False;
			//
			// numDiffS
			//
			resources.ApplyResources(numDiffS, "numDiffS");
			numDiffS.DisplayStyle = EmbeddableElementDisplayStyle.Office2010;
			numDiffS.MaskInput = "nn{CURRENCY}";
			numDiffS.MaxValue = 255;
			numDiffS.MinValue = 0;
			numDiffS.Name = "numDiffS";
			numDiffS.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;
			numDiffS.Value = 50;
			//
			// lbDiffV
			//
			resources.ApplyResources(lbDiffV, "lbDiffV");
			lbDiffV.Name = "lbDiffV";
			//
			// tbDiffV
			//
			resources.ApplyResources(tbDiffV, "tbDiffV");
			tbDiffV.ButtonSettings.ShowIncrementButtons = DefaultableBoolean.False;
			tbDiffV.ButtonSettings.ShowMinMaxButtons = DefaultableBoolean.False;
			tbDiffV.LargeChange = 8;
			tbDiffV.MaxValue = 255;
			tbDiffV.MidpointSettings.Location = TickmarkLocation.Left;
			tbDiffV.MidpointSettings.Thickness = 2;
			tbDiffV.MidpointSettings.Visible = DefaultableBoolean.False;
			tbDiffV.Name = "tbDiffV";
			tbDiffV.Padding = new Size(0, 0);
			tbDiffV.TickmarkSettingsMajor.Extent = 10;
			tbDiffV.TickmarkSettingsMajor.Frequency = 24;
			tbDiffV.TickmarkSettingsMinor.Visible = DefaultableBoolean.False;
			tbDiffV.TrackClickAction = TrackClickAction.LargeChange;
			tbDiffV.TrackThickness = 15;
			tbDiffV.UseOsThemes = DefaultableBoolean.False;
			//
			// numDiffV
			//
			resources.ApplyResources(numDiffV, "numDiffV");
			numDiffV.DisplayStyle = EmbeddableElementDisplayStyle.Office2010;
			numDiffV.MaskInput = "nn{CURRENCY}";
			numDiffV.MaxValue = 255;
			numDiffV.MinValue = 0;
			numDiffV.Name = "numDiffV";
			numDiffV.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;
			numDiffV.Value = 50;
			//
			// grpAmbient
			//
			resources.ApplyResources(grpAmbient, "grpAmbient");
			grpAmbient.Controls.Add(chAmbEnabled);
			grpAmbient.Controls.Add(cpAmb);
			grpAmbient.Controls.Add(numAmbV);
			grpAmbient.Controls.Add(numAmbB);
			grpAmbient.Controls.Add(lbAmbB);
			grpAmbient.Controls.Add(numAmbS);
			grpAmbient.Controls.Add(lbAmbG);
			grpAmbient.Controls.Add(numAmbG);
			grpAmbient.Controls.Add(lbAmbV);
			grpAmbient.Controls.Add(numAmbH);
			grpAmbient.Controls.Add(lbAmbS);
			grpAmbient.Controls.Add(numAmbR);
			grpAmbient.Controls.Add(lbAmbH);
			grpAmbient.Controls.Add(lbAmbR);
			grpAmbient.Controls.Add(tbAmbV);
			grpAmbient.Controls.Add(tbAmbB);
			grpAmbient.Controls.Add(tbAmbS);
			grpAmbient.Controls.Add(tbAmbG);
			grpAmbient.Controls.Add(tbAmbH);
			grpAmbient.Controls.Add(tbAmbR);
			grpAmbient.Name = "grpAmbient";
			//
			// chAmbEnabled
			//
			resources.ApplyResources(chAmbEnabled, "chAmbEnabled");
			chAmbEnabled.Name = "chAmbEnabled";
			chAmbEnabled.CheckedChanged += chAmbEnabled_CheckedChanged;
			//
			// cpAmb
			//
			resources.ApplyResources(cpAmb, "cpAmb");
			cpAmb.DisplayStyle = EmbeddableElementDisplayStyle.Office2010;
			cpAmb.Name = "cpAmb";
			cpAmb.Style = Infragistics.Win.UltraColorPalette.ColorPickerEditorStyle.Advanced;
			//
			// numAmbV
			//
			resources.ApplyResources(numAmbV, "numAmbV");
			numAmbV.DisplayStyle = EmbeddableElementDisplayStyle.Office2010;
			numAmbV.MaskInput = "nn{CURRENCY}";
			numAmbV.MaxValue = 255;
			numAmbV.MinValue = 0;
			numAmbV.Name = "numAmbV";
			numAmbV.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;
			numAmbV.Value = 50;
			//
			// numAmbB
			//
			resources.ApplyResources(numAmbB, "numAmbB");
			numAmbB.DisplayStyle = EmbeddableElementDisplayStyle.Office2010;
			numAmbB.MaskInput = "nn{CURRENCY}";
			numAmbB.MaxValue = 255;
			numAmbB.MinValue = 0;
			numAmbB.Name = "numAmbB";
			numAmbB.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;
			numAmbB.Value = 50;
			//
			// lbAmbB
			//
			resources.ApplyResources(lbAmbB, "lbAmbB");
			lbAmbB.Name = "lbAmbB";
			//
			// numAmbS
			//
			resources.ApplyResources(numAmbS, "numAmbS");
			numAmbS.DisplayStyle = EmbeddableElementDisplayStyle.Office2010;
			numAmbS.MaskInput = "nn{CURRENCY}";
			numAmbS.MaxValue = 255;
			numAmbS.MinValue = 0;
			numAmbS.Name = "numAmbS";
			numAmbS.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;
			numAmbS.Value = 50;
			//
			// lbAmbG
			//
			resources.ApplyResources(lbAmbG, "lbAmbG");
			lbAmbG.Name = "lbAmbG";
			//
			// numAmbG
			//
			resources.ApplyResources(numAmbG, "numAmbG");
			numAmbG.DisplayStyle = EmbeddableElementDisplayStyle.Office2010;
			numAmbG.MaskInput = "nn{CURRENCY}";
			numAmbG.MaxValue = 255;
			numAmbG.MinValue = 0;
			numAmbG.Name = "numAmbG";
			numAmbG.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;
			numAmbG.Value = 50;
			//
			// lbAmbV
			//
			resources.ApplyResources(lbAmbV, "lbAmbV");
			lbAmbV.Name = "lbAmbV";
			//
			// numAmbH
			//
			resources.ApplyResources(numAmbH, "numAmbH");
			numAmbH.DisplayStyle = EmbeddableElementDisplayStyle.Office2010;
			numAmbH.MaskInput = "nn{CURRENCY}";
			numAmbH.MaxValue = 359;
			numAmbH.MinValue = 0;
			numAmbH.Name = "numAmbH";
			numAmbH.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;
			numAmbH.Value = 50;
			//
			// lbAmbS
			//
			resources.ApplyResources(lbAmbS, "lbAmbS");
			lbAmbS.Name = "lbAmbS";
			//
			// numAmbR
			//
			resources.ApplyResources(numAmbR, "numAmbR");
			numAmbR.DisplayStyle = EmbeddableElementDisplayStyle.Office2010;
			numAmbR.MaskInput = "nn{CURRENCY}";
			numAmbR.MaxValue = 255;
			numAmbR.MinValue = 0;
			numAmbR.Name = "numAmbR";
			numAmbR.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;
			numAmbR.Value = 50;
			//
			// lbAmbH
			//
			resources.ApplyResources(lbAmbH, "lbAmbH");
			lbAmbH.Name = "lbAmbH";
			//
			// lbAmbR
			//
			resources.ApplyResources(lbAmbR, "lbAmbR");
			lbAmbR.Name = "lbAmbR";
			//
			// tbAmbV
			//
			resources.ApplyResources(tbAmbV, "tbAmbV");
			tbAmbV.ButtonSettings.ShowIncrementButtons = DefaultableBoolean.False;
			tbAmbV.ButtonSettings.ShowMinMaxButtons = DefaultableBoolean.False;
			tbAmbV.LargeChange = 8;
			tbAmbV.MaxValue = 255;
			tbAmbV.MidpointSettings.Location = TickmarkLocation.Left;
			tbAmbV.MidpointSettings.Thickness = 2;
			tbAmbV.MidpointSettings.Visible = DefaultableBoolean.False;
			tbAmbV.Name = "tbAmbV";
			tbAmbV.Padding = new Size(0, 0);
			tbAmbV.TickmarkSettingsMajor.Extent = 10;
			tbAmbV.TickmarkSettingsMajor.Frequency = 24;
			tbAmbV.TickmarkSettingsMinor.Visible = DefaultableBoolean.False;
			tbAmbV.TrackClickAction = TrackClickAction.LargeChange;
			tbAmbV.TrackThickness = 15;
			tbAmbV.UseOsThemes = DefaultableBoolean.False;
			//
			// tbAmbB
			//
			resources.ApplyResources(tbAmbB, "tbAmbB");
			tbAmbB.ButtonSettings.ShowIncrementButtons = DefaultableBoolean.False;
			tbAmbB.ButtonSettings.ShowMinMaxButtons = DefaultableBoolean.False;
			tbAmbB.LargeChange = 8;
			tbAmbB.MaxValue = 255;
			tbAmbB.MidpointSettings.Location = TickmarkLocation.Left;
			tbAmbB.MidpointSettings.Thickness = 2;
			tbAmbB.MidpointSettings.Visible = DefaultableBoolean.False;
			tbAmbB.Name = "tbAmbB";
			tbAmbB.Padding = new Size(0, 0);
			tbAmbB.TickmarkSettingsMajor.Extent = 10;
			tbAmbB.TickmarkSettingsMajor.Frequency = 24;
			tbAmbB.TickmarkSettingsMinor.Visible = DefaultableBoolean.False;
			tbAmbB.TrackClickAction = TrackClickAction.LargeChange;
			tbAmbB.TrackThickness = 15;
			tbAmbB.UseOsThemes = DefaultableBoolean.False;
			//
			// tbAmbS
			//
			resources.ApplyResources(tbAmbS, "tbAmbS");
			tbAmbS.ButtonSettings.ShowIncrementButtons = DefaultableBoolean.False;
			tbAmbS.ButtonSettings.ShowMinMaxButtons = DefaultableBoolean.False;
			tbAmbS.LargeChange = 8;
			tbAmbS.MaxValue = 255;
			tbAmbS.MidpointSettings.Location = TickmarkLocation.Left;
			tbAmbS.MidpointSettings.Thickness = 2;
			tbAmbS.MidpointSettings.Visible = DefaultableBoolean.False;
			tbAmbS.Name = "tbAmbS";
			tbAmbS.Padding = new Size(0, 0);
			tbAmbS.TickmarkSettingsMajor.Extent = 10;
			tbAmbS.TickmarkSettingsMajor.Frequency = 24;
			tbAmbS.TickmarkSettingsMinor.Visible = DefaultableBoolean.False;
			tbAmbS.TrackClickAction = TrackClickAction.LargeChange;
			tbAmbS.TrackThickness = 15;
			tbAmbS.UseOsThemes = DefaultableBoolean.False;
			//
			// tbAmbG
			//
			resources.ApplyResources(tbAmbG, "tbAmbG");
			tbAmbG.ButtonSettings.ShowIncrementButtons = DefaultableBoolean.False;
			tbAmbG.ButtonSettings.ShowMinMaxButtons = DefaultableBoolean.False;
			tbAmbG.LargeChange = 8;
			tbAmbG.MaxValue = 255;
			tbAmbG.MidpointSettings.Location = TickmarkLocation.Left;
			tbAmbG.MidpointSettings.Thickness = 2;
			tbAmbG.MidpointSettings.Visible = DefaultableBoolean.False;
			tbAmbG.Name = "tbAmbG";
			tbAmbG.Padding = new Size(0, 0);
			tbAmbG.TickmarkSettingsMajor.Extent = 10;
			tbAmbG.TickmarkSettingsMajor.Frequency = 24;
			tbAmbG.TickmarkSettingsMinor.Visible = DefaultableBoolean.False;
			tbAmbG.TrackClickAction = TrackClickAction.LargeChange;
			tbAmbG.TrackThickness = 15;
			tbAmbG.UseOsThemes = DefaultableBoolean.False;
			//
			// tbAmbH
			//
			resources.ApplyResources(tbAmbH, "tbAmbH");
			tbAmbH.ButtonSettings.ShowIncrementButtons = DefaultableBoolean.False;
			tbAmbH.ButtonSettings.ShowMinMaxButtons = DefaultableBoolean.False;
			tbAmbH.LargeChange = 30;
			tbAmbH.MaxValue = 359;
			tbAmbH.MidpointSettings.Location = TickmarkLocation.Left;
			tbAmbH.MidpointSettings.Thickness = 2;
			tbAmbH.MidpointSettings.Visible = DefaultableBoolean.False;
			tbAmbH.Name = "tbAmbH";
			tbAmbH.Padding = new Size(0, 0);
			tbAmbH.TickmarkSettingsMajor.Extent = 10;
			tbAmbH.TickmarkSettingsMajor.Frequency = 24;
			tbAmbH.TickmarkSettingsMinor.Visible = DefaultableBoolean.False;
			tbAmbH.TrackClickAction = TrackClickAction.LargeChange;
			tbAmbH.TrackThickness = 15;
			tbAmbH.UseOsThemes = DefaultableBoolean.False;
			//
			// tbAmbR
			//
			resources.ApplyResources(tbAmbR, "tbAmbR");
			tbAmbR.ButtonSettings.ShowIncrementButtons = DefaultableBoolean.False;
			tbAmbR.ButtonSettings.ShowMinMaxButtons = DefaultableBoolean.False;
			tbAmbR.LargeChange = 8;
			tbAmbR.MaxValue = 255;
			tbAmbR.MidpointSettings.Location = TickmarkLocation.Left;
			tbAmbR.MidpointSettings.Thickness = 2;
			tbAmbR.MidpointSettings.Visible = DefaultableBoolean.False;
			tbAmbR.Name = "tbAmbR";
			tbAmbR.Padding = new Size(0, 0);
			tbAmbR.TickmarkSettingsMajor.Extent = 10;
			tbAmbR.TickmarkSettingsMajor.Frequency = 24;
			tbAmbR.TickmarkSettingsMinor.Visible = DefaultableBoolean.False;
			tbAmbR.TrackClickAction = TrackClickAction.LargeChange;
			tbAmbR.TrackThickness = 13;
			tbAmbR.UseOsThemes = DefaultableBoolean.False;
			//
			// grpSpecular
			//
			resources.ApplyResources(grpSpecular, "grpSpecular");
			grpSpecular.Controls.Add(numSpecV);
			grpSpecular.Controls.Add(chSpecEnabled);
			grpSpecular.Controls.Add(lbSpecB);
			grpSpecular.Controls.Add(numSpecB);
			grpSpecular.Controls.Add(lbSpecG);
			grpSpecular.Controls.Add(lbSpecV);
			grpSpecular.Controls.Add(numSpecS);
			grpSpecular.Controls.Add(lbSpecS);
			grpSpecular.Controls.Add(lbSpecH);
			grpSpecular.Controls.Add(numSpecG);
			grpSpecular.Controls.Add(lbSpecR);
			grpSpecular.Controls.Add(cpSpec);
			grpSpecular.Controls.Add(numSpecH);
			grpSpecular.Controls.Add(tbSpecV);
			grpSpecular.Controls.Add(tbSpecB);
			grpSpecular.Controls.Add(numSpecR);
			grpSpecular.Controls.Add(tbSpecS);
			grpSpecular.Controls.Add(tbSpecG);
			grpSpecular.Controls.Add(tbSpecH);
			grpSpecular.Controls.Add(tbSpecR);
			grpSpecular.Name = "grpSpecular";
			//
			// numSpecV
			//
			resources.ApplyResources(numSpecV, "numSpecV");
			numSpecV.DisplayStyle = EmbeddableElementDisplayStyle.Office2010;
			numSpecV.MaskInput = "nn{CURRENCY}";
			numSpecV.MaxValue = 255;
			numSpecV.MinValue = 0;
			numSpecV.Name = "numSpecV";
			numSpecV.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;
			numSpecV.Value = 50;
			//
			// chSpecEnabled
			//
			resources.ApplyResources(chSpecEnabled, "chSpecEnabled");
			chSpecEnabled.Checked = true;
			chSpecEnabled.CheckState = CheckState.Checked;
			chSpecEnabled.Name = "chSpecEnabled";
			//
			// lbSpecB
			//
			resources.ApplyResources(lbSpecB, "lbSpecB");
			lbSpecB.Name = "lbSpecB";
			//
			// numSpecB
			//
			resources.ApplyResources(numSpecB, "numSpecB");
			numSpecB.DisplayStyle = EmbeddableElementDisplayStyle.Office2010;
			numSpecB.MaskInput = "nn{CURRENCY}";
			numSpecB.MaxValue = 255;
			numSpecB.MinValue = 0;
			numSpecB.Name = "numSpecB";
			numSpecB.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;
			numSpecB.Value = 10;
			//
			// lbSpecG
			//
			resources.ApplyResources(lbSpecG, "lbSpecG");
			lbSpecG.Name = "lbSpecG";
			//
			// lbSpecV
			//
			resources.ApplyResources(lbSpecV, "lbSpecV");
			lbSpecV.Name = "lbSpecV";
			//
			// numSpecS
			//
			resources.ApplyResources(numSpecS, "numSpecS");
			numSpecS.DisplayStyle = EmbeddableElementDisplayStyle.Office2010;
			numSpecS.MaskInput = "nn{CURRENCY}";
			numSpecS.MaxValue = 255;
			numSpecS.MinValue = 0;
			numSpecS.Name = "numSpecS";
			numSpecS.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;
			numSpecS.Value = 50;
			//
			// lbSpecS
			//
			resources.ApplyResources(lbSpecS, "lbSpecS");
			lbSpecS.Name = "lbSpecS";
			//
			// lbSpecH
			//
			resources.ApplyResources(lbSpecH, "lbSpecH");
			lbSpecH.Name = "lbSpecH";
			//
			// numSpecG
			//
			resources.ApplyResources(numSpecG, "numSpecG");
			numSpecG.DisplayStyle = EmbeddableElementDisplayStyle.Office2010;
			numSpecG.MaskInput = "nn{CURRENCY}";
			numSpecG.MaxValue = 255;
			numSpecG.MinValue = 0;
			numSpecG.Name = "numSpecG";
			numSpecG.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;
			numSpecG.Value = 7;
			//
			// lbSpecR
			//
			resources.ApplyResources(lbSpecR, "lbSpecR");
			lbSpecR.Name = "lbSpecR";
			//
			// cpSpec
			//
			resources.ApplyResources(cpSpec, "cpSpec");
			cpSpec.DisplayStyle = EmbeddableElementDisplayStyle.Office2010;
			cpSpec.Name = "cpSpec";
			cpSpec.Style = Infragistics.Win.UltraColorPalette.ColorPickerEditorStyle.Advanced;
			//
			// numSpecH
			//
			resources.ApplyResources(numSpecH, "numSpecH");
			numSpecH.DisplayStyle = EmbeddableElementDisplayStyle.Office2010;
			numSpecH.MaskInput = "nn{CURRENCY}";
			numSpecH.MaxValue = 359;
			numSpecH.MinValue = 0;
			numSpecH.Name = "numSpecH";
			numSpecH.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;
			numSpecH.Value = 50;
			//
			// tbSpecV
			//
			resources.ApplyResources(tbSpecV, "tbSpecV");
			tbSpecV.ButtonSettings.ShowIncrementButtons = DefaultableBoolean.False;
			tbSpecV.ButtonSettings.ShowMinMaxButtons = DefaultableBoolean.False;
			tbSpecV.LargeChange = 8;
			tbSpecV.MaxValue = 255;
			tbSpecV.MidpointSettings.Location = TickmarkLocation.Left;
			tbSpecV.MidpointSettings.Thickness = 2;
			tbSpecV.MidpointSettings.Visible = DefaultableBoolean.False;
			tbSpecV.Name = "tbSpecV";
			tbSpecV.Padding = new Size(0, 0);
			tbSpecV.TickmarkSettingsMajor.Extent = 10;
			tbSpecV.TickmarkSettingsMajor.Frequency = 24;
			tbSpecV.TickmarkSettingsMinor.Visible = DefaultableBoolean.False;
			tbSpecV.TrackClickAction = TrackClickAction.LargeChange;
			tbSpecV.TrackThickness = 15;
			tbSpecV.UseOsThemes = DefaultableBoolean.False;
			//
			// tbSpecB
			//
			resources.ApplyResources(tbSpecB, "tbSpecB");
			tbSpecB.ButtonSettings.ShowIncrementButtons = DefaultableBoolean.False;
			tbSpecB.ButtonSettings.ShowMinMaxButtons = DefaultableBoolean.False;
			tbSpecB.LargeChange = 8;
			tbSpecB.MaxValue = 255;
			tbSpecB.MidpointSettings.Location = TickmarkLocation.Left;
			tbSpecB.MidpointSettings.Thickness = 2;
			tbSpecB.MidpointSettings.Visible = DefaultableBoolean.False;
			tbSpecB.Name = "tbSpecB";
			tbSpecB.Padding = new Size(0, 0);
			tbSpecB.TickmarkSettingsMajor.Extent = 10;
			tbSpecB.TickmarkSettingsMajor.Frequency = 24;
			tbSpecB.TickmarkSettingsMinor.Visible = DefaultableBoolean.False;
			tbSpecB.TrackClickAction = TrackClickAction.LargeChange;
			tbSpecB.TrackThickness = 15;
			tbSpecB.UseOsThemes = DefaultableBoolean.False;
			tbSpecB.Value = 9;
			tbSpecB.ValueObject = 9;
			//
			// numSpecR
			//
			resources.ApplyResources(numSpecR, "numSpecR");
			numSpecR.DisplayStyle = EmbeddableElementDisplayStyle.Office2010;
			numSpecR.MaskInput = "nn{CURRENCY}";
			numSpecR.MaxValue = 255;
			numSpecR.MinValue = 0;
			numSpecR.Name = "numSpecR";
			numSpecR.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;
			numSpecR.Value = 4;
			//
			// tbSpecS
			//
			resources.ApplyResources(tbSpecS, "tbSpecS");
			tbSpecS.ButtonSettings.ShowIncrementButtons = DefaultableBoolean.False;
			tbSpecS.ButtonSettings.ShowMinMaxButtons = DefaultableBoolean.False;
			tbSpecS.LargeChange = 8;
			tbSpecS.MaxValue = 255;
			tbSpecS.MidpointSettings.Location = TickmarkLocation.Left;
			tbSpecS.MidpointSettings.Thickness = 2;
			tbSpecS.MidpointSettings.Visible = DefaultableBoolean.False;
			tbSpecS.Name = "tbSpecS";
			tbSpecS.Padding = new Size(0, 0);
			tbSpecS.TickmarkSettingsMajor.Extent = 10;
			tbSpecS.TickmarkSettingsMajor.Frequency = 24;
			tbSpecS.TickmarkSettingsMinor.Visible = DefaultableBoolean.False;
			tbSpecS.TrackClickAction = TrackClickAction.LargeChange;
			tbSpecS.TrackThickness = 15;
			tbSpecS.UseOsThemes = DefaultableBoolean.False;
			//
			// tbSpecG
			//
			resources.ApplyResources(tbSpecG, "tbSpecG");
			tbSpecG.ButtonSettings.ShowIncrementButtons = DefaultableBoolean.False;
			tbSpecG.ButtonSettings.ShowMinMaxButtons = DefaultableBoolean.False;
			tbSpecG.LargeChange = 8;
			tbSpecG.MaxValue = 255;
			tbSpecG.MidpointSettings.Location = TickmarkLocation.Left;
			tbSpecG.MidpointSettings.Thickness = 2;
			tbSpecG.MidpointSettings.Visible = DefaultableBoolean.False;
			tbSpecG.Name = "tbSpecG";
			tbSpecG.Padding = new Size(0, 0);
			tbSpecG.TickmarkSettingsMajor.Extent = 10;
			tbSpecG.TickmarkSettingsMajor.Frequency = 24;
			tbSpecG.TickmarkSettingsMinor.Visible = DefaultableBoolean.False;
			tbSpecG.TrackClickAction = TrackClickAction.LargeChange;
			tbSpecG.TrackThickness = 15;
			tbSpecG.UseOsThemes = DefaultableBoolean.False;
			tbSpecG.Value = 6;
			tbSpecG.ValueObject = 6;
			//
			// tbSpecH
			//
			resources.ApplyResources(tbSpecH, "tbSpecH");
			tbSpecH.ButtonSettings.ShowIncrementButtons = DefaultableBoolean.False;
			tbSpecH.ButtonSettings.ShowMinMaxButtons = DefaultableBoolean.False;
			tbSpecH.LargeChange = 30;
			tbSpecH.MaxValue = 359;
			tbSpecH.MidpointSettings.Location = TickmarkLocation.Left;
			tbSpecH.MidpointSettings.Thickness = 2;
			tbSpecH.MidpointSettings.Visible = DefaultableBoolean.False;
			tbSpecH.Name = "tbSpecH";
			tbSpecH.Padding = new Size(0, 0);
			tbSpecH.TickmarkSettingsMajor.Extent = 10;
			tbSpecH.TickmarkSettingsMajor.Frequency = 24;
			tbSpecH.TickmarkSettingsMinor.Visible = DefaultableBoolean.False;
			tbSpecH.TrackClickAction = TrackClickAction.LargeChange;
			tbSpecH.TrackThickness = 15;
			tbSpecH.UseOsThemes = DefaultableBoolean.False;
			//
			// tbSpecR
			//
			resources.ApplyResources(tbSpecR, "tbSpecR");
			tbSpecR.ButtonSettings.ShowIncrementButtons = DefaultableBoolean.False;
			tbSpecR.ButtonSettings.ShowMinMaxButtons = DefaultableBoolean.False;
			tbSpecR.LargeChange = 3;
			tbSpecR.MaxValue = 255;
			tbSpecR.MidpointSettings.Location = TickmarkLocation.Left;
			tbSpecR.MidpointSettings.Thickness = 2;
			tbSpecR.MidpointSettings.Visible = DefaultableBoolean.False;
			tbSpecR.Name = "tbSpecR";
			tbSpecR.Padding = new Size(0, 0);
			tbSpecR.TickmarkSettingsMajor.Extent = 10;
			tbSpecR.TickmarkSettingsMajor.Frequency = 24;
			tbSpecR.TickmarkSettingsMinor.Visible = DefaultableBoolean.False;
			tbSpecR.TrackClickAction = TrackClickAction.LargeChange;
			tbSpecR.TrackThickness = 13;
			tbSpecR.UseOsThemes = DefaultableBoolean.False;
			//
			// grpEmissive
			//
			resources.ApplyResources(grpEmissive, "grpEmissive");
			grpEmissive.Controls.Add(numEmV);
			grpEmissive.Controls.Add(chEmEnabled);
			grpEmissive.Controls.Add(lbEmB);
			grpEmissive.Controls.Add(lbEmG);
			grpEmissive.Controls.Add(numEmB);
			grpEmissive.Controls.Add(lbEmV);
			grpEmissive.Controls.Add(lbEmS);
			grpEmissive.Controls.Add(lbEmH);
			grpEmissive.Controls.Add(numEmS);
			grpEmissive.Controls.Add(lbEmR);
			grpEmissive.Controls.Add(cpEm);
			grpEmissive.Controls.Add(tbEmV);
			grpEmissive.Controls.Add(numEmG);
			grpEmissive.Controls.Add(tbEmB);
			grpEmissive.Controls.Add(tbEmS);
			grpEmissive.Controls.Add(tbEmG);
			grpEmissive.Controls.Add(numEmH);
			grpEmissive.Controls.Add(tbEmH);
			grpEmissive.Controls.Add(tbEmR);
			grpEmissive.Controls.Add(numEmR);
			grpEmissive.Name = "grpEmissive";
			//
			// numEmV
			//
			resources.ApplyResources(numEmV, "numEmV");
			numEmV.DisplayStyle = EmbeddableElementDisplayStyle.Office2010;
			numEmV.MaskInput = "nn{CURRENCY}";
			numEmV.MaxValue = 255;
			numEmV.MinValue = 0;
			numEmV.Name = "numEmV";
			numEmV.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;
			numEmV.Value = 50;
			//
			// chEmEnabled
			//
			resources.ApplyResources(chEmEnabled, "chEmEnabled");
			chEmEnabled.Checked = true;
			chEmEnabled.CheckState = CheckState.Checked;
			chEmEnabled.Name = "chEmEnabled";
			//
			// lbEmB
			//
			resources.ApplyResources(lbEmB, "lbEmB");
			lbEmB.Name = "lbEmB";
			//
			// lbEmG
			//
			resources.ApplyResources(lbEmG, "lbEmG");
			lbEmG.Name = "lbEmG";
			//
			// numEmB
			//
			resources.ApplyResources(numEmB, "numEmB");
			numEmB.DisplayStyle = EmbeddableElementDisplayStyle.Office2010;
			numEmB.MaskInput = "nn{CURRENCY}";
			numEmB.MaxValue = 255;
			numEmB.MinValue = 0;
			numEmB.Name = "numEmB";
			numEmB.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;
			numEmB.Value = 50;
			//
			// lbEmV
			//
			resources.ApplyResources(lbEmV, "lbEmV");
			lbEmV.Name = "lbEmV";
			//
			// lbEmS
			//
			resources.ApplyResources(lbEmS, "lbEmS");
			lbEmS.Name = "lbEmS";
			//
			// lbEmH
			//
			resources.ApplyResources(lbEmH, "lbEmH");
			lbEmH.Name = "lbEmH";
			//
			// numEmS
			//
			resources.ApplyResources(numEmS, "numEmS");
			numEmS.DisplayStyle = EmbeddableElementDisplayStyle.Office2010;
			numEmS.MaskInput = "nn{CURRENCY}";
			numEmS.MaxValue = 255;
			numEmS.MinValue = 0;
			numEmS.Name = "numEmS";
			numEmS.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;
			numEmS.Value = 50;
			//
			// lbEmR
			//
			resources.ApplyResources(lbEmR, "lbEmR");
			lbEmR.Name = "lbEmR";
			//
			// cpEm
			//
			resources.ApplyResources(cpEm, "cpEm");
			cpEm.DisplayStyle = EmbeddableElementDisplayStyle.Office2010;
			cpEm.Name = "cpEm";
			cpEm.Style = Infragistics.Win.UltraColorPalette.ColorPickerEditorStyle.Advanced;
			//
			// tbEmV
			//
			resources.ApplyResources(tbEmV, "tbEmV");
			tbEmV.ButtonSettings.ShowIncrementButtons = DefaultableBoolean.False;
			tbEmV.ButtonSettings.ShowMinMaxButtons = DefaultableBoolean.False;
			tbEmV.LargeChange = 8;
			tbEmV.MaxValue = 255;
			tbEmV.MidpointSettings.Location = TickmarkLocation.Left;
			tbEmV.MidpointSettings.Thickness = 2;
			tbEmV.MidpointSettings.Visible = DefaultableBoolean.False;
			tbEmV.Name = "tbEmV";
			tbEmV.Padding = new Size(0, 0);
			tbEmV.TickmarkSettingsMajor.Extent = 10;
			tbEmV.TickmarkSettingsMajor.Frequency = 24;
			tbEmV.TickmarkSettingsMinor.Visible = DefaultableBoolean.False;
			tbEmV.TrackClickAction = TrackClickAction.LargeChange;
			tbEmV.TrackThickness = 15;
			tbEmV.UseOsThemes = DefaultableBoolean.False;
			//
			// numEmG
			//
			resources.ApplyResources(numEmG, "numEmG");
			numEmG.DisplayStyle = EmbeddableElementDisplayStyle.Office2010;
			numEmG.MaskInput = "nn{CURRENCY}";
			numEmG.MaxValue = 255;
			numEmG.MinValue = 0;
			numEmG.Name = "numEmG";
			numEmG.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;
			numEmG.Value = 50;
			//
			// tbEmB
			//
			resources.ApplyResources(tbEmB, "tbEmB");
			tbEmB.ButtonSettings.ShowIncrementButtons = DefaultableBoolean.False;
			tbEmB.ButtonSettings.ShowMinMaxButtons = DefaultableBoolean.False;
			tbEmB.LargeChange = 8;
			tbEmB.MaxValue = 255;
			tbEmB.MidpointSettings.Location = TickmarkLocation.Left;
			tbEmB.MidpointSettings.Thickness = 2;
			tbEmB.MidpointSettings.Visible = DefaultableBoolean.False;
			tbEmB.Name = "tbEmB";
			tbEmB.Padding = new Size(0, 0);
			tbEmB.TickmarkSettingsMajor.Extent = 10;
			tbEmB.TickmarkSettingsMajor.Frequency = 24;
			tbEmB.TickmarkSettingsMinor.Visible = DefaultableBoolean.False;
			tbEmB.TrackClickAction = TrackClickAction.LargeChange;
			tbEmB.TrackThickness = 15;
			tbEmB.UseOsThemes = DefaultableBoolean.False;
			//
			// tbEmS
			//
			resources.ApplyResources(tbEmS, "tbEmS");
			tbEmS.ButtonSettings.ShowIncrementButtons = DefaultableBoolean.False;
			tbEmS.ButtonSettings.ShowMinMaxButtons = DefaultableBoolean.False;
			tbEmS.LargeChange = 8;
			tbEmS.MaxValue = 255;
			tbEmS.MidpointSettings.Location = TickmarkLocation.Left;
			tbEmS.MidpointSettings.Thickness = 2;
			tbEmS.MidpointSettings.Visible = DefaultableBoolean.False;
			tbEmS.Name = "tbEmS";
			tbEmS.Padding = new Size(0, 0);
			tbEmS.TickmarkSettingsMajor.Extent = 10;
			tbEmS.TickmarkSettingsMajor.Frequency = 24;
			tbEmS.TickmarkSettingsMinor.Visible = DefaultableBoolean.False;
			tbEmS.TrackClickAction = TrackClickAction.LargeChange;
			tbEmS.TrackThickness = 15;
			tbEmS.UseOsThemes = DefaultableBoolean.False;
			//
			// tbEmG
			//
			resources.ApplyResources(tbEmG, "tbEmG");
			tbEmG.ButtonSettings.ShowIncrementButtons = DefaultableBoolean.False;
			tbEmG.ButtonSettings.ShowMinMaxButtons = DefaultableBoolean.False;
			tbEmG.LargeChange = 8;
			tbEmG.MaxValue = 255;
			tbEmG.MidpointSettings.Location = TickmarkLocation.Left;
			tbEmG.MidpointSettings.Thickness = 2;
			tbEmG.MidpointSettings.Visible = DefaultableBoolean.False;
			tbEmG.Name = "tbEmG";
			tbEmG.Padding = new Size(0, 0);
			tbEmG.TickmarkSettingsMajor.Extent = 10;
			tbEmG.TickmarkSettingsMajor.Frequency = 24;
			tbEmG.TickmarkSettingsMinor.Visible = DefaultableBoolean.False;
			tbEmG.TrackClickAction = TrackClickAction.LargeChange;
			tbEmG.TrackThickness = 15;
			tbEmG.UseOsThemes = DefaultableBoolean.False;
			//
			// numEmH
			//
			resources.ApplyResources(numEmH, "numEmH");
			numEmH.DisplayStyle = EmbeddableElementDisplayStyle.Office2010;
			numEmH.MaskInput = "nn{CURRENCY}";
			numEmH.MaxValue = 359;
			numEmH.MinValue = 0;
			numEmH.Name = "numEmH";
			numEmH.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;
			numEmH.Value = 50;
			//
			// tbEmH
			//
			resources.ApplyResources(tbEmH, "tbEmH");
			tbEmH.ButtonSettings.ShowIncrementButtons = DefaultableBoolean.False;
			tbEmH.ButtonSettings.ShowMinMaxButtons = DefaultableBoolean.False;
			tbEmH.LargeChange = 30;
			tbEmH.MaxValue = 359;
			tbEmH.MidpointSettings.Location = TickmarkLocation.Left;
			tbEmH.MidpointSettings.Thickness = 2;
			tbEmH.MidpointSettings.Visible = DefaultableBoolean.False;
			tbEmH.Name = "tbEmH";
			tbEmH.Padding = new Size(0, 0);
			tbEmH.TickmarkSettingsMajor.Extent = 10;
			tbEmH.TickmarkSettingsMajor.Frequency = 24;
			tbEmH.TickmarkSettingsMinor.Visible = DefaultableBoolean.False;
			tbEmH.TrackClickAction = TrackClickAction.LargeChange;
			tbEmH.TrackThickness = 15;
			tbEmH.UseOsThemes = DefaultableBoolean.False;
			//
			// tbEmR
			//
			resources.ApplyResources(tbEmR, "tbEmR");
			tbEmR.ButtonSettings.ShowIncrementButtons = DefaultableBoolean.False;
			tbEmR.ButtonSettings.ShowMinMaxButtons = DefaultableBoolean.False;
			tbEmR.LargeChange = 8;
			tbEmR.MaxValue = 255;
			tbEmR.MidpointSettings.Location = TickmarkLocation.Left;
			tbEmR.MidpointSettings.Thickness = 2;
			tbEmR.MidpointSettings.Visible = DefaultableBoolean.False;
			tbEmR.Name = "tbEmR";
			tbEmR.Padding = new Size(0, 0);
			tbEmR.TickmarkSettingsMajor.Extent = 10;
			tbEmR.TickmarkSettingsMajor.Frequency = 24;
			tbEmR.TickmarkSettingsMinor.Visible = DefaultableBoolean.False;
			tbEmR.TrackClickAction = TrackClickAction.LargeChange;
			tbEmR.TrackThickness = 13;
			tbEmR.UseOsThemes = DefaultableBoolean.False;
			//
			// numEmR
			//
			resources.ApplyResources(numEmR, "numEmR");
			numEmR.DisplayStyle = EmbeddableElementDisplayStyle.Office2010;
			numEmR.MaskInput = "nn{CURRENCY}";
			numEmR.MaxValue = 255;
			numEmR.MinValue = 0;
			numEmR.Name = "numEmR";
			numEmR.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;
			numEmR.Value = 50;
			//
			// preview
			//
			resources.ApplyResources(preview, "preview");
			preview.Name = "preview";
			//
			// grpTransparency
			//
			resources.ApplyResources(grpTransparency, "grpTransparency");
			grpTransparency.Controls.Add(tbTrans);
			grpTransparency.Controls.Add(numTrans);
			grpTransparency.Name = "grpTransparency";
			//
			// tbTrans
			//
			resources.ApplyResources(tbTrans, "tbTrans");
			tbTrans.MaxValue = 255;
			tbTrans.Name = "tbTrans";
			tbTrans.TickmarkSettingsMinor.Visible = DefaultableBoolean.False;
			tbTrans.Value = 1;
			tbTrans.ValueObject = 1;
			//
			// numTrans
			//
			resources.ApplyResources(numTrans, "numTrans");
			numTrans.DisplayStyle = EmbeddableElementDisplayStyle.Office2010;
			numTrans.MaskInput = "nnn";
			numTrans.MaxValue = 100;
			numTrans.MinValue = 0;
			numTrans.Name = "numTrans";
			numTrans.NumericType = NumericType.Double;
			numTrans.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;
			numTrans.Value = 50d;
			//
			// grpShine
			//
			resources.ApplyResources(grpShine, "grpShine");
			grpShine.Controls.Add(tbShine);
			grpShine.Controls.Add(numShine);
			grpShine.Name = "grpShine";
			//
			// tbShine
			//
			resources.ApplyResources(tbShine, "tbShine");
			tbShine.MaxValue = 12800;
			tbShine.Name = "tbShine";
			tbShine.TickmarkSettingsMinor.Visible = DefaultableBoolean.False;
			tbShine.Value = 1;
			tbShine.ValueObject = 1;
			//
			// numShine
			//
			resources.ApplyResources(numShine, "numShine");
			//
			// ugbrwBrowse_ControlPanel_Panel_SplitterParent_plEditors_Minimized_Panel_0_yScrollBar_SpinUp_btn
			//
			resources.ApplyResources(ugbrwBrowse_ControlPanel_Panel_SplitterParent_plEditors_Minimized_Panel_0_yScrollBar_SpinUp_btn, "ugbrwBrowse_ControlPanel_Panel_SplitterParent_plEditors_Minimized_Panel_0_yScrollBar_SpinUp_btn");
			ugbrwBrowse_ControlPanel_Panel_SplitterParent_plEditors_Minimized_Panel_0_yScrollBar_SpinUp_btn.CanSpinFirst = false;
			ugbrwBrowse_ControlPanel_Panel_SplitterParent_plEditors_Minimized_Panel_0_yScrollBar_SpinUp_btn.CanSpinLast = false;
			ugbrwBrowse_ControlPanel_Panel_SplitterParent_plEditors_Minimized_Panel_0_yScrollBar_SpinUp_btn.CanSpinNextPage = false;
			ugbrwBrowse_ControlPanel_Panel_SplitterParent_plEditors_Minimized_Panel_0_yScrollBar_SpinUp_btn.CanSpinPreviousPage = false;
			ugbrwBrowse_ControlPanel_Panel_SplitterParent_plEditors_Minimized_Panel_0_yScrollBar_SpinUp_btn.Interval = 100;
			numShine.ButtonsRight.Add(ugbrwBrowse_ControlPanel_Panel_SplitterParent_plEditors_Minimized_Panel_0_yScrollBar_SpinUp_btn);
			numShine.DisplayStyle = EmbeddableElementDisplayStyle.Office2010;
			numShine.FormatString = "";
			numShine.MaskInput = "nnnnn";
			numShine.MaxValue = 128;
			numShine.MinValue = 0;
			numShine.Name = "numShine";
			numShine.NumericType = NumericType.Double;
			numShine.SpinIncrement = 1d;
			numShine.Value = 20d;
			//
			// btClear
			//
			resources.ApplyResources(btClear, "btClear");
			btClear.DialogResult = DialogResult.No;
			btClear.Name = "btClear";
			//
			// btCancel
			//
			resources.ApplyResources(btCancel, "btCancel");
			btCancel.DialogResult = DialogResult.Cancel;
			btCancel.Name = "btCancel";
			//
			// btOK
			//
			resources.ApplyResources(btOK, "btOK");
			btOK.DialogResult = DialogResult.OK;
			btOK.Name = "btOK";
			//
			// ultraFormManager
			//
			ultraFormManager.Form = this;
			ultraFormManager.FormStyleSettings.FormDisplayStyle = Infragistics.Win.UltraWinToolbars.FormDisplayStyle.RoundedSizable;
			ultraFormManager.FormStyleSettings.IsGlassSupported = true;
			ultraFormManager.FormStyleSettings.Style = Infragistics.Win.UltraWinForm.UltraFormStyle.Office2007;
			//
			// _MaterialEditorDialog_UltraFormManager_Dock_Area_Left
			//
			resources.ApplyResources(_MaterialEditorDialog_UltraFormManager_Dock_Area_Left, "_MaterialEditorDialog_UltraFormManager_Dock_Area_Left");
			_MaterialEditorDialog_UltraFormManager_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			_MaterialEditorDialog_UltraFormManager_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
			_MaterialEditorDialog_UltraFormManager_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Left;
			_MaterialEditorDialog_UltraFormManager_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			_MaterialEditorDialog_UltraFormManager_Dock_Area_Left.FormManager = ultraFormManager;
			_MaterialEditorDialog_UltraFormManager_Dock_Area_Left.InitialResizeAreaExtent = 8;
			_MaterialEditorDialog_UltraFormManager_Dock_Area_Left.Name = "_MaterialEditorDialog_UltraFormManager_Dock_Area_Left";
			//
			// _MaterialEditorDialog_UltraFormManager_Dock_Area_Right
			//
			resources.ApplyResources(_MaterialEditorDialog_UltraFormManager_Dock_Area_Right, "_MaterialEditorDialog_UltraFormManager_Dock_Area_Right");
			_MaterialEditorDialog_UltraFormManager_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			_MaterialEditorDialog_UltraFormManager_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
			_MaterialEditorDialog_UltraFormManager_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Right;
			_MaterialEditorDialog_UltraFormManager_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			_MaterialEditorDialog_UltraFormManager_Dock_Area_Right.FormManager = ultraFormManager;
			_MaterialEditorDialog_UltraFormManager_Dock_Area_Right.InitialResizeAreaExtent = 8;
			_MaterialEditorDialog_UltraFormManager_Dock_Area_Right.Name = "_MaterialEditorDialog_UltraFormManager_Dock_Area_Right";
			//
			// _MaterialEditorDialog_UltraFormManager_Dock_Area_Top
			//
			resources.ApplyResources(_MaterialEditorDialog_UltraFormManager_Dock_Area_Top, "_MaterialEditorDialog_UltraFormManager_Dock_Area_Top");
			_MaterialEditorDialog_UltraFormManager_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			_MaterialEditorDialog_UltraFormManager_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
			_MaterialEditorDialog_UltraFormManager_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Top;
			_MaterialEditorDialog_UltraFormManager_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			_MaterialEditorDialog_UltraFormManager_Dock_Area_Top.FormManager = ultraFormManager;
			_MaterialEditorDialog_UltraFormManager_Dock_Area_Top.Name = "_MaterialEditorDialog_UltraFormManager_Dock_Area_Top";
			//
			// _MaterialEditorDialog_UltraFormManager_Dock_Area_Bottom
			//
			resources.ApplyResources(_MaterialEditorDialog_UltraFormManager_Dock_Area_Bottom, "_MaterialEditorDialog_UltraFormManager_Dock_Area_Bottom");
			_MaterialEditorDialog_UltraFormManager_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			_MaterialEditorDialog_UltraFormManager_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
			_MaterialEditorDialog_UltraFormManager_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Bottom;
			_MaterialEditorDialog_UltraFormManager_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			_MaterialEditorDialog_UltraFormManager_Dock_Area_Bottom.FormManager = ultraFormManager;
			_MaterialEditorDialog_UltraFormManager_Dock_Area_Bottom.InitialResizeAreaExtent = 8;
			_MaterialEditorDialog_UltraFormManager_Dock_Area_Bottom.Name = "_MaterialEditorDialog_UltraFormManager_Dock_Area_Bottom";
			//
			// timer
			//
			timer.Tick += timer_Tick;
			//
			// MaterialEditorDialog
			//
			AcceptButton = btOK;
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = btCancel;
			Controls.Add(fillPanel);
			Controls.Add(_MaterialEditorDialog_UltraFormManager_Dock_Area_Left);
			Controls.Add(_MaterialEditorDialog_UltraFormManager_Dock_Area_Right);
			Controls.Add(_MaterialEditorDialog_UltraFormManager_Dock_Area_Top);
			Controls.Add(_MaterialEditorDialog_UltraFormManager_Dock_Area_Bottom);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "MaterialEditorDialog";
			ShowIcon = false;
			ShowInTaskbar = false;
			Load += MaterialEditorDialog_Load;
			Shown += MaterialEditorDialog_Shown;
			fillPanel.ClientArea.ResumeLayout(false);
			fillPanel.ResumeLayout(false);
			((ISupportInitialize)grpDiffuse).EndInit();
			grpDiffuse.ResumeLayout(false);
			grpDiffuse.PerformLayout();
			((ISupportInitialize)chDiffEnabled).EndInit();
			((ISupportInitialize)cpDiff).EndInit();
			((ISupportInitialize)tbDiffR).EndInit();
			((ISupportInitialize)numDiffR).EndInit();
			((ISupportInitialize)tbDiffG).EndInit();
			((ISupportInitialize)numDiffG).EndInit();
			((ISupportInitialize)tbDiffB).EndInit();
			((ISupportInitialize)numDiffB).EndInit();
			((ISupportInitialize)tbDiffH).EndInit();
			((ISupportInitialize)numDiffH).EndInit();
			((ISupportInitialize)tbDiffS).EndInit();
			((ISupportInitialize)numDiffS).EndInit();
			((ISupportInitialize)tbDiffV).EndInit();
			((ISupportInitialize)numDiffV).EndInit();
			((ISupportInitialize)grpAmbient).EndInit();
			grpAmbient.ResumeLayout(false);
			grpAmbient.PerformLayout();
			((ISupportInitialize)chAmbEnabled).EndInit();
			((ISupportInitialize)cpAmb).EndInit();
			((ISupportInitialize)numAmbV).EndInit();
			((ISupportInitialize)numAmbB).EndInit();
			((ISupportInitialize)numAmbS).EndInit();
			((ISupportInitialize)numAmbG).EndInit();
			((ISupportInitialize)numAmbH).EndInit();
			((ISupportInitialize)numAmbR).EndInit();
			((ISupportInitialize)tbAmbV).EndInit();
			((ISupportInitialize)tbAmbB).EndInit();
			((ISupportInitialize)tbAmbS).EndInit();
			((ISupportInitialize)tbAmbG).EndInit();
			((ISupportInitialize)tbAmbH).EndInit();
			((ISupportInitialize)tbAmbR).EndInit();
			((ISupportInitialize)grpSpecular).EndInit();
			grpSpecular.ResumeLayout(false);
			grpSpecular.PerformLayout();
			((ISupportInitialize)numSpecV).EndInit();
			((ISupportInitialize)chSpecEnabled).EndInit();
			((ISupportInitialize)numSpecB).EndInit();
			((ISupportInitialize)numSpecS).EndInit();
			((ISupportInitialize)numSpecG).EndInit();
			((ISupportInitialize)cpSpec).EndInit();
			((ISupportInitialize)numSpecH).EndInit();
			((ISupportInitialize)tbSpecV).EndInit();
			((ISupportInitialize)tbSpecB).EndInit();
			((ISupportInitialize)numSpecR).EndInit();
			((ISupportInitialize)tbSpecS).EndInit();
			((ISupportInitialize)tbSpecG).EndInit();
			((ISupportInitialize)tbSpecH).EndInit();
			((ISupportInitialize)tbSpecR).EndInit();
			((ISupportInitialize)grpEmissive).EndInit();
			grpEmissive.ResumeLayout(false);
			grpEmissive.PerformLayout();
			((ISupportInitialize)numEmV).EndInit();
			((ISupportInitialize)chEmEnabled).EndInit();
			((ISupportInitialize)numEmB).EndInit();
			((ISupportInitialize)numEmS).EndInit();
			((ISupportInitialize)cpEm).EndInit();
			((ISupportInitialize)tbEmV).EndInit();
			((ISupportInitialize)numEmG).EndInit();
			((ISupportInitialize)tbEmB).EndInit();
			((ISupportInitialize)tbEmS).EndInit();
			((ISupportInitialize)tbEmG).EndInit();
			((ISupportInitialize)numEmH).EndInit();
			((ISupportInitialize)tbEmH).EndInit();
			((ISupportInitialize)tbEmR).EndInit();
			((ISupportInitialize)numEmR).EndInit();
			((ISupportInitialize)grpTransparency).EndInit();
			grpTransparency.ResumeLayout(false);
			grpTransparency.PerformLayout();
			((ISupportInitialize)tbTrans).EndInit();
			((ISupportInitialize)numTrans).EndInit();
			((ISupportInitialize)grpShine).EndInit();
			grpShine.ResumeLayout(false);
			grpShine.PerformLayout();
			((ISupportInitialize)tbShine).EndInit();
			((ISupportInitialize)numShine).EndInit();
			((ISupportInitialize)ultraFormManager).EndInit();
			ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// Owns the timer and form manager, which components?.Dispose releases.
		/// </summary>
		private IContainer components;
		private Infragistics.Win.Misc.UltraPanel fillPanel;
		private Infragistics.Win.Misc.UltraButton btOK;
		private Infragistics.Win.Misc.UltraButton btCancel;
		private Infragistics.Win.UltraWinForm.UltraFormManager ultraFormManager;
		private Infragistics.Win.UltraWinForm.UltraFormDockArea _MaterialEditorDialog_UltraFormManager_Dock_Area_Left;
		private Infragistics.Win.UltraWinForm.UltraFormDockArea _MaterialEditorDialog_UltraFormManager_Dock_Area_Right;
		private Infragistics.Win.UltraWinForm.UltraFormDockArea _MaterialEditorDialog_UltraFormManager_Dock_Area_Top;
		private Infragistics.Win.UltraWinForm.UltraFormDockArea _MaterialEditorDialog_UltraFormManager_Dock_Area_Bottom;
		private Infragistics.Win.Misc.UltraGroupBox grpDiffuse;
		private Infragistics.Win.Misc.UltraLabel lbDiffB;
		private Infragistics.Win.Misc.UltraLabel lbDiffG;
		private Infragistics.Win.Misc.UltraLabel lbDiffV;
		private Infragistics.Win.Misc.UltraLabel lbDiffS;
		private Infragistics.Win.Misc.UltraLabel lbDiffH;
		private Infragistics.Win.Misc.UltraLabel lbDiffR;
		private UltraColorPicker cpDiff;
		private UltraTrackBar tbDiffV;
		private UltraTrackBar tbDiffB;
		private UltraTrackBar tbDiffS;
		private UltraTrackBar tbDiffG;
		private UltraTrackBar tbDiffH;
		private UltraTrackBar tbDiffR;
		private System.Windows.Forms.Panel preview;
		private Infragistics.Win.Misc.UltraGroupBox grpAmbient;
		private UltraCheckEditor chAmbEnabled;
		private UltraCheckEditor chDiffEnabled;
		private Infragistics.Win.Misc.UltraGroupBox grpSpecular;
		private UltraCheckEditor chSpecEnabled;
		private Infragistics.Win.Misc.UltraLabel lbSpecB;
		private Infragistics.Win.Misc.UltraLabel lbSpecG;
		private Infragistics.Win.Misc.UltraLabel lbSpecV;
		private Infragistics.Win.Misc.UltraLabel lbSpecS;
		private Infragistics.Win.Misc.UltraLabel lbSpecH;
		private Infragistics.Win.Misc.UltraLabel lbSpecR;
		private UltraColorPicker cpSpec;
		private UltraTrackBar tbSpecV;
		private UltraTrackBar tbSpecB;
		private UltraTrackBar tbSpecS;
		private UltraTrackBar tbSpecG;
		private UltraTrackBar tbSpecH;
		private UltraTrackBar tbSpecR;
		private Infragistics.Win.Misc.UltraGroupBox grpShine;
		private UltraTrackBar tbShine;
		private Infragistics.Win.Misc.UltraGroupBox grpEmissive;
		private UltraCheckEditor chEmEnabled;
		private Infragistics.Win.Misc.UltraLabel lbEmB;
		private Infragistics.Win.Misc.UltraLabel lbEmG;
		private Infragistics.Win.Misc.UltraLabel lbEmV;
		private Infragistics.Win.Misc.UltraLabel lbEmS;
		private Infragistics.Win.Misc.UltraLabel lbEmH;
		private Infragistics.Win.Misc.UltraLabel lbEmR;
		private UltraColorPicker cpEm;
		private UltraTrackBar tbEmV;
		private UltraTrackBar tbEmB;
		private UltraTrackBar tbEmS;
		private UltraTrackBar tbEmG;
		private UltraTrackBar tbEmH;
		private UltraTrackBar tbEmR;
		private UltraNumericEditor numDiffR;
		/// <summary>
		/// Its spin buttons are handled manually in numShine_EditorSpinButtonClick.
		/// </summary>
		private UltraNumericEditor numShine;
		private UltraNumericEditor numEmV;
		private UltraNumericEditor numEmB;
		private UltraNumericEditor numEmS;
		private UltraNumericEditor numEmG;
		private UltraNumericEditor numEmH;
		private UltraNumericEditor numEmR;
		private UltraNumericEditor numSpecV;
		private UltraNumericEditor numSpecB;
		private UltraNumericEditor numSpecS;
		private UltraNumericEditor numSpecG;
		private UltraNumericEditor numSpecH;
		private UltraNumericEditor numSpecR;
		private UltraNumericEditor numDiffV;
		private UltraNumericEditor numDiffB;
		private UltraNumericEditor numDiffS;
		private UltraNumericEditor numDiffG;
		private UltraNumericEditor numDiffH;
		private Infragistics.Win.Misc.UltraGroupBox grpTransparency;
		private UltraTrackBar tbTrans;
		private UltraNumericEditor numTrans;
		private UltraColorPicker cpAmb;
		private UltraNumericEditor numAmbV;
		private UltraNumericEditor numAmbB;
		private Infragistics.Win.Misc.UltraLabel lbAmbB;
		private UltraNumericEditor numAmbS;
		private Infragistics.Win.Misc.UltraLabel lbAmbG;
		private UltraNumericEditor numAmbG;
		private Infragistics.Win.Misc.UltraLabel lbAmbV;
		private UltraNumericEditor numAmbH;
		private Infragistics.Win.Misc.UltraLabel lbAmbS;
		private UltraNumericEditor numAmbR;
		private Infragistics.Win.Misc.UltraLabel lbAmbH;
		private Infragistics.Win.Misc.UltraLabel lbAmbR;
		private UltraTrackBar tbAmbV;
		private UltraTrackBar tbAmbB;
		private UltraTrackBar tbAmbS;
		private UltraTrackBar tbAmbG;
		private UltraTrackBar tbAmbH;
		private UltraTrackBar tbAmbR;
		/// <summary>
		/// Drives the height animation and stops itself when the animation is complete.
		/// </summary>
		private Timer timer;
		/// <summary>
		/// Its visibility is the IsNullable property.
		/// </summary>
		private Infragistics.Win.Misc.UltraButton btClear;
	}
}
