/*
 * Adds a cutter solid to a shape tree node, on top of the render and collision solids that the
 * base class handles. Its geometry, transformation and cut material are read from and written to
 * the underlying GDML node. Changing the geometry type goes through one undo group: the old type
 * and geometry are recorded, then a new geometry is stored. The core API solid is built lazily
 * from MakeCutterSolidDescription and cached in cutterSolid. Invalidate disposes that cached
 * solid, so the next read of BSCoreCutterSolid rebuilds it from the current GDML data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using gdml_dotNet = gdml.Nodes;
using Local = gdml.Nodes.V01_00;
using MachineNodes = BrateTor.SimNCMachineApi;
using SimNCApi = BrateTor.SimNCCoreApi;

namespace ALDATO.TreeNodes
{
	/// <summary>Многие типы форм деталей и заготовок содержат идентичные частйи в реализации</summary>
	/// <seealso cref="ALDATO.TreeNodes.TN" />
	public abstract class TN__CutterShape : TN__Shape
	{
		/// <summary>Тип объекта, который является свойством <c>CutterGeometry</c></summary>
		protected Type typeofCutterGeometry;

		/// <summary>Машиное представление текущего значения <see cref="CutterSolid"/></summary>
		protected BrateTor.SimNCCoreApi.Solid cutterSolid;

		/// <summary>Initializes a new instance of the <see cref="TN__CutterShape" /> class.</summary>
		/// <param name="gdmlNode">The GDML node.</param>
		/// <param name="parentTreeNode">The parent tree node.</param>
		protected TN__CutterShape(gdml.Nodes.V01_00._CutterShape gdmlNode, TN parentTreeNode)
			: base(gdmlNode, parentTreeNode)
		{
		}

		/// <summary>Свойство <see cref="GdmlNode"/> c типом <see cref="gdml_dotNet"/></summary>
		internal Local._CutterShape _CutterShape => GdmlNode as Local._CutterShape;

		#region Операции с деревом

		/// <inheritdoc />
		public override bool CanContain(GeometryKind? geometryKind)
		{
			// If the base class already accepts the kind, the answer is true; otherwise only the
			// Cutter kind is accepted here, and a null kind matches no case and gives false.
			if( base.CanContain(geometryKind) )
				return true;

			switch( geometryKind )
			{
			case GeometryKind.Cutter:
				return true;
			}
			return false;
		}

		/// <inheritdoc />
		public override bool Contains(GeometryKind? geometryKind)
		{
			// Unlike CanContain, the Cutter kind counts as present only once a geometry type has
			// been set in typeofCutterGeometry.
			if( base.Contains(geometryKind) )
				return true;

			switch( geometryKind )
			{
			case GeometryKind.Cutter:
				return typeofCutterGeometry != null;
			}
			return false;
		}

		#endregion

		#region Свойства

		/// <summary>[view] Рендер -- твёрдое тело модели</summary>
		[Browsable(false)]
		public override Local._Solid RenderSolid
		{
			get => _CutterShape.RenderSolid;
			// The as cast means a value that is not a RenderSolid is stored as null.
			set => _CutterShape.RenderSolid = value as Local.RenderSolid;
		}

		/// <summary>[view] Коллизия -- твёрдое тело модели</summary>
		[Browsable(false)]
		public override Local._Solid CollisionSolid
		{
			get => _CutterShape.CollisionSolid;
			set => _CutterShape.CollisionSolid = value as Local.CollisionSolid;
		}

		/// <summary>[view] Геометрия детали из файла без трансформации</summary>
		[DefaultValue(null)]
		[Category("CAT_Geometry")]
		[Editor(typeof(Design.GeoEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(Design.GeoConverter))]
		[Design.ExpandedProperty]
		public Type CutterGeometryType
		{
			get => typeofCutterGeometry;
			set
			{
				// Returns early when the type is unchanged, except for string, which must always
				// go on to be mapped.
				if( value == typeofCutterGeometry && value != typeof(string) )
					return;
				// A string request is turned into the FaceMesh geometry type.
				if( value == typeof(string) )
					value = typeof(gdml.Nodes.V01_00.FaceMesh);

				try
				{
					// Groups the geometry records into one undo step; the finally block closes the
					// group even if creating the geometry throws.
					Owner.UndoStack.BeginGroup();

					// The arguments are evaluated left to right, so the old type and geometry are
					// captured before the assignments. Null clears both, MacroReference sets the
					// type but no geometry, and any other type is built with its parameterless
					// constructor. The as cast yields null if that type is not a _GeometryNodes.
					if( value == null )
						UndoStack.RecordGeometryChanged(Owner, this, typeofCutterGeometry, CutterGeometry, typeofCutterGeometry = null, CutterGeometry = null);
					else if( value == typeof(Local.MacroReference) )
						UndoStack.RecordGeometryChanged(Owner, this, typeofCutterGeometry, CutterGeometry, typeofCutterGeometry = value, CutterGeometry = null);
					else
						UndoStack.RecordGeometryChanged(Owner, this, typeofCutterGeometry, CutterGeometry, typeofCutterGeometry = value, CutterGeometry = Activator.CreateInstance(typeofCutterGeometry) as Local._GeometryNodes);
				}
				finally
				{
					Owner.UndoStack.EndGroup();
				}

				// Re-derives the type from the geometry actually stored. Update actions are posted
				// only when that type equals the requested one; for example, a null request leaves
				// both sides null and is posted.
				typeofCutterGeometry = CutterGeometry?.GetType();
				if( typeofCutterGeometry == value )
					Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.ConfigurationPanel);
				Invalidate();
			}
		}

		/// <summary>[view] Геометрия детали из файла без трансформации</summary>
		[Browsable(false)]
		public override gdml.Nodes.V01_00._GeometryNodes CutterGeometry
		{
			// Null when there is no cutter solid.
			get => CutterSolid?.Geometry;
			set
			{
				// A solid is created first so that the geometry can be attached. A null value then
				// removes the whole solid, and the geometry type field is kept in step otherwise.
				if( CutterSolid == null ) CutterSolid = new gdml.Nodes.V01_00.Solid();
				if( value == null ) CutterSolid = null;
				else { CutterSolid.Geometry = value; typeofCutterGeometry = value.GetType(); }
				Invalidate();
			}
		}

		/// <summary>[view] "Заготовка"</summary>
		[Browsable(false)]
		public override Local._Solid CutterSolid
		{
			get => _CutterShape.Solid;
			set => _CutterShape.Solid = value as Local.Solid;
		}

		/// <summary>[view]</summary>
		public override Design.MVector3 CutterSolidTranslation
		{
			// Dereferences CutterSolid directly, so a cutter solid must exist before any of these
			// transformation accessors is used.
			get => CutterSolid.Transformation.Translation.Trans;
			set => CutterSolid.Transformation.Translation.Trans = value;
		}

		/// <summary>[view]</summary>
		public override Design.MVector3 CutterSolidRotationAxis
		{
			get => CutterSolid.Transformation.Rotation.RotAxis;
			set => CutterSolid.Transformation.Rotation.RotAxis = value;
		}

		/// <summary>[view]</summary>
		public override double CutterSolidRotationAngle
		{
			get => CutterSolid.Transformation.Rotation.RotAngle;
			set => CutterSolid.Transformation.Rotation.RotAngle = value;
		}

		/// <summary>[view]</summary>
		public override Design.MVector3 CutterSolidRotationCenter
		{
			get => CutterSolid.Transformation.Rotation.RotCenter;
			set => CutterSolid.Transformation.Rotation.RotCenter = value;
		}

		/// <summary>[view] Иконка для сервиса <see cref="ALDATO.Design.ModelTreeUIProvider"/></summary>
		public override System.Drawing.Image nc_X3 => CutterGeometry == null ? null :
			RenderTripodFor == GeometryKind.Cutter ? Properties.Resources.TripodCutterOn16 : Properties.Resources.TripodCutterOff16;

		/// <summary>[view][read/write] Материал заготовки</summary>
		[Category("CAT_Material")]
		[TypeConverter(typeof(Design.CutMaterialConverter))]
		[Editor(typeof(Design.MaterialEditor<gdml.Nodes.V01_00.CutMaterial>), typeof(System.Drawing.Design.UITypeEditor))]
		public gdml.Nodes.V01_00.CutMaterial CutMaterial
		{
			get => _CutterShape.CutMaterial;
			set
			{
				// The old value is captured before assignment so that the undo record holds both
				// values.
				var oldValue = _CutterShape.CutMaterial;
				_CutterShape.CutMaterial = value;
				UndoStack.RecordPropertyChanged(Owner, this, A.j.fx(30184), oldValue, value);
			}
		}

		#endregion

		#region overrides of TN
		/// <inheritdoc/>
		protected override PropertyDescriptorCollection WrapProperties(PropertyDescriptorCollection pdc1)
		{
			var pdc2 = base.WrapProperties(pdc1);

			// Refreshes the cached type from the current geometry before the descriptors are
			// handed out.
			typeofCutterGeometry = CutterGeometry?.GetType();

			// Links one wrapped descriptor to another as its dependant property.
			var gd = pdc2.Find(A.j.fx(30207), false) as Design.GdmlPropertyDescriptor;
			gd.DependantProperty = pdc2.Find(A.j.fx(30244), false);

			return pdc2;
		}
		#endregion

		#region Внутренние функции

		#region Программное представление CoreAPI

		internal override BrateTor.SimNCCoreApi.Solid BSCoreCutterSolid
		{
			get
			{
				// Built only on first access; it stays cached until Invalidate disposes it.
				if( cutterSolid == null )
				{
					// The tag is the node ID plus a fixed suffix. Clearing messages by this tag
					// stops errors from an earlier build from piling up in the output panel.
					string tag = GdmlNode.NodeID.ToString() + A.j.fx(30273);
					Owner.OutputPanel.RemoveMessagesByTag(tag);
					BrateTor.SimNCCoreApi.SolidDescription sd = MakeCutterSolidDescription();
					if( sd != null )
					{
						// Solid.Create receives the same description twice; any result short of
						// strict success is reported to the output panel under this node's tag.
						BrateTor.BSInfo val = new BrateTor.BSInfo(BrateTor.SimNCCoreApi.Solid.Create(sd, sd, false, out cutterSolid));

						if( !val.SucceededStrictly )
							Owner.OutputPanel.AddSimNCMessage(tag, View as ALDATO.PluginDefs.ISelectItem, val, GdmlNode);

						// The description is released after creation. If it was null, cutterSolid
						// stays null and the next read tries again.
						DisposeSolidDescription(sd);
					}
				}
				return cutterSolid;
			}
		}
		#endregion

		/// <inheritdoc/>
		internal override SimNCApi.SolidDescription MakeRenderSolidDescription()
		{
			// Creates an empty render solid on demand, so MakeSolidDescription always receives
			// some solid's Geometry.
			if( RenderSolid == null )
				RenderSolid = new Local.RenderSolid();
			return MakeSolidDescription(RenderSolid.Geometry);
		}

		/// <inheritdoc/>
		internal override SimNCApi.SolidDescription MakeCutterSolidDescription()
		{
			// Creates an empty cutter solid on demand in the same way before its geometry is
			// described.
			if( CutterSolid == null )
				CutterSolid = new Local.Solid();
			return MakeSolidDescription(CutterSolid.Geometry);
		}

		#endregion

		#region overrides of TN
		/// <inheritdoc/>
		public override void Invalidate()
		{
			// Disposing and nulling the cached core solid forces BSCoreCutterSolid to rebuild it
			// on next access.
			if( cutterSolid != null )
			{
				cutterSolid.Dispose();
				cutterSolid = null;
			}
			base.Invalidate();
		}

		/// <inheritdoc/>
		public override void GetSerialEditPropertyNames(List<Design._SEPD> list)
		{
			base.GetSerialEditPropertyNames(list);

			// Adds the cut material to the properties offered for serial editing, under the
			// material category.
			list.Add(new Design.SEPD<TN__CutterShape, Local.CutMaterial>(Properties.Resources.CAT_Material, A.j.fx(30184), Properties.Resources.DN_TN__CutterShape_CutMaterial));
		}
		#endregion
	}
}
