/*
 * Wraps a jaw adapter document node as a tree node that holds at most one jaw child and exposes
 * the adapter's mountings and transformation for editing. The child-handling members all work on
 * the adapter's single Jaw slot, and each change is recorded on the undo stack before the slot is
 * assigned. The four transformation properties write a changed transformation back to the node,
 * push the new value to the machine node, queue a document-modified redraw, and record the old and
 * new values for undo. SetMachineNodeProperties copies the stored translation and rotation onto a
 * machine node, and GetSerialEditPropertyNames lists the same properties for serial editing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using BrateTor.OpenGL;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCMachineApi;
using BrateTor.SimNCControllerApi;
using DPTechnology;

using gdml;
using gdml.Nodes;
using gdml.Nodes.V01_00;

using Infragistics.Win.UltraWinToolbars;

using ALDATO.API;
using ALDATO.Design;
using ALDATO.Localization;
using ALDATO.Visitors;

using __Node = gdml.Nodes.__Node;


namespace ALDATO.TreeNodes.V01_00
{
  [AutoNodeName("JawAdapter_{0}")]
  internal class TN_JawAdapter: TN__Node, IMachineNode, ITransformable, IAdapter
	{
		#region constructor

		/// <summary>
		/// Hands the document node and parent tree node to the base class, which the JawAdapter
		/// property later reads back as GdmlNode.
		/// </summary>
		protected TN_JawAdapter(gdml.Nodes.V01_00.JawAdapter gdmlNode, TN parentTreeNode) :
			base(gdmlNode, parentTreeNode)
		{
		}

		#endregion constructor

		#region properties

		/// <summary>
		/// Uses an "as" cast, so this is null when the stored node is not a JawAdapter.
		/// </summary>
		internal gdml.Nodes.V01_00.JawAdapter JawAdapter { get { return GdmlNode as gdml.Nodes.V01_00.JawAdapter; } }

		public override IList<TN> Children
		{
			get
			{
				// A new list is built on every read, with a freshly created wrapper for the jaw,
				// so it holds either zero or one entry.
				IList<TN> children = new List<TN>();

				if (JawAdapter.Jaw != null) children.Add(TN.Create(JawAdapter.Jaw as __Node, this, View));

				return children;
			}
		}

		/// <summary>
		/// Any type assignable to _Jaw is accepted with a limit of one. When a jaw is already
		/// present, asReplacement is true and the insert replaces it; for example, an empty adapter
		/// gives (1, false) and a filled one gives (1, true).
		/// </summary>
		public override bool IsInsertable(Type type, out int maxCount, out bool asReplacement)
		{
			if (typeof(_Jaw).IsAssignableFrom(type))
			{
				maxCount      = 1;
				asReplacement = JawAdapter.Jaw != null;
				return true;
			}

			maxCount      = 0;
			asReplacement = false;
			return false;
		}

		/// <summary>
		/// Tells the base class that this node holds one child slot rather than a list.
		/// </summary>
		public override bool HasSingleChild { get { return true; } }

		#region Mountings

		/// <summary>
		/// Returns the adapter's own collection, so the editor changes the document node directly.
		/// </summary>
		[TypeConverter(typeof(CollectionCountTypeConverter<NoCollectionExclude, Mounting>))]
		[Category("Mounting")]
		[Editor(typeof(CollectionEditorEx<NoCollectionExclude, Mounting>), typeof(UITypeEditor))]  // specified here because (now) only the Nodes know better
		public ObservableCollection<Mounting> Mountings
		{ 
			get { return JawAdapter.Mountings; }
		}
		 
		#endregion Mountings
		#endregion properties
		#region methods

		/// <summary>
		/// Only the concrete Jaw type is offered in the insert menu, although InsertItem accepts
		/// any _Jaw type.
		/// </summary>
		protected override void CollectInsertableItems(PopupMenuTool popInsertItems, UltraToolbarsManager tbm)
		{
			popInsertItems.Tools.Add(GetItemForType(typeof(Jaw), tbm));
		}

		internal override void FillContextMenu(PopupMenuTool contextMenu, UltraToolbarsManager tbm)
		{
			base.FillContextMenu(contextMenu, tbm);

			// Adds the rename button and tags its instance with this node so the handler knows its
			// target; the button is enabled only when MayEdit is true.
			ButtonTool btnRenameHandler = Program.GetButton<ButtonTool>(RS.mxid_814fd13c17a342b5ab260e3c1d6ce0c8, tbm);

			int        index            = contextMenu.Tools.Add(btnRenameHandler);

			var        bt               = contextMenu.Tools[index];

			bt.InstanceProps.Tag         = this;
			bt.SharedProps.Enabled       = MayEdit;
		}

		/// <summary>
		/// For a jaw type, the user is asked to confirm replacing the current jaw, and declining
		/// returns null with nothing changed. The replacement is recorded on the undo stack before
		/// Jaw is reassigned, so the old jaw is still captured. Any other type throws
		/// InvalidOperationException.
		/// </summary>
		internal override TN InsertItem(Type type)
		{
			if (typeof(_Jaw).IsAssignableFrom(type))
			{
				if (PromptReplace(JawAdapter.GetType(), JawAdapter.Jaw as __Node))
				{
					var node = Activator.CreateInstance(type) as __Node;

					UndoStack.RecordNodeReplaced(Owner, typeof(_Jaw), JawAdapter, JawAdapter.Jaw as __Node, node);
					
					JawAdapter.Jaw = node as _Jaw;

					return Create(node, this, View);
				}

				return null;
			}

			throw new InvalidOperationException();
		}

		/// <summary>
		/// Uses index -1, which the overload below treats as the adapter's single jaw slot.
		/// </summary>
		internal override TN AddChild(__Node child)
		{
			return AddChild(-1, child.GetType(), child);
		}

		/// <summary>
		/// Only index -1 combined with a jaw type sets Jaw and records the addition. Any other
		/// index or type skips that step, but the base AddChild runs in every case.
		/// </summary>
		internal override TN AddChild(int index, Type type, __Node child)
		{
			if (index == -1)
			{
				if (typeof(_Jaw).IsAssignableFrom(type))
				{
					UndoStack.RecordNodeAdded(Owner, -1, type, JawAdapter, child);

					JawAdapter.Jaw = child as _Jaw;
				}
			}

			return base.AddChild(index, type, child);
		}

		/// <summary>
		/// Jaw is cleared only when the child is that same instance; the object casts force a
		/// reference comparison. A jaw that is not the current one reaches the base call without
		/// clearing Jaw or being recorded for undo.
		/// </summary>
		internal override TN RemoveChild(__Node child)
		{
			if (child is _Jaw)
			{
				if ((object)JawAdapter.Jaw == (object)child)
				{
					UndoStack.RecordNodeRemoved(Owner, -1, typeof(_Jaw), JawAdapter, child);

					JawAdapter.Jaw = null;
				}
			}

			return base.RemoveChild(child);
		}

		/// <summary>
		/// Returns 0 for any jaw, whether or not it is the attached one, and -1 for everything
		/// else.
		/// </summary>
		internal override int IndexOf(__Node child)
		{
			if (child is _Jaw) return 0;

			return -1;
		}

		#region Machine node representation


		public override Type MachineNodeType { get { return typeof(MachineNodeJawAdapter); } }


		#region SetMainTransformation
		
		[DefaultValue(typeof(MVector3), "0.0 0.0 0.0"), Category("CAT_Transformation"),
               TypeConverter(typeof(UnitVector3Converter<LengthConverter, MVector3>)),
               SRUnitDescription(typeof(LengthConverter))]
          public MVector3 Translation
          {
               // Reads through AlwaysClone of the stored transformation; the same pattern is used
               // by the other three getters.
               get { return __Node.AlwaysClone(JawAdapter.Transformation).GetTranslation(); }
               set
               {
                    var old = Translation;
          
                    var t = __Node.AlwaysClone(JawAdapter.Transformation);
                    // When SetTranslation returns true, the node's transformation is stored as
                    // null instead of the modified object.
                    t = t.SetTranslation(value) ? null : t;
                    JawAdapter.Transformation = t;

                    // Sends the value read back through the getter after the store, not the raw
                    // input; the result held in err is not inspected.
                    EResult err = MN<MachineNodeJawAdapter>().SetTranslation(Translation);
               
                    Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.Redraw);
                    // The old value is read before any change, so undo gets the pair (previous,
                    // requested).
                    UndoStack.RecordPropertyChanged(Owner, this, "Translation", old, value);
               }
          }

          [DefaultValue(typeof(MVector3), "1.0 0.0 0.0"), Category("CAT_Transformation"),
           TypeConverter(typeof(MUnitVector3Converter))]
          public MVector3 RotationAxis
          {
               get { return __Node.AlwaysClone(JawAdapter.Transformation).GetRotationAxis(); }
               set
               {
                    var old = RotationAxis;
          
                    var t = __Node.AlwaysClone(JawAdapter.Transformation);
                    var r = new Rotation(t.Rotation);
                    r.RotAxis = value;
                    JawAdapter.Transformation = t.SetRotation(r) ? null : t;

                    // All three rotation values are re-read, so changing only the axis still sends
                    // the current center and angle; for example, a new axis (0,0,1) with angle 90
                    // and center (0,0,0) sends all three values together.
                    EResult err = MN<MachineNodeJawAdapter>().SetRotation(RotationCenter, RotationAxis, RotationAngle);
               
                    Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.Redraw);
                    UndoStack.RecordPropertyChanged(Owner, this, "RotationAxis", old, value);
               }
          }

          [DefaultValue(0.0), Category("CAT_Transformation"),
           TypeConverter(typeof(AngleConverter)),
           SRUnitDescription(typeof(AngleConverter))]
          public double RotationAngle
          {
               get { return __Node.AlwaysClone(JawAdapter.Transformation).GetRotationAngle(); }
               set
               {
                    var old = RotationAngle;

                    var t = __Node.AlwaysClone(JawAdapter.Transformation);
                    var r = new Rotation(t.Rotation);
                    r.RotAngle = value;
                    JawAdapter.Transformation = t.SetRotation(r) ? null : t;

                    // Same re-read as for the axis, so the machine node always receives a complete
                    // rotation.
                    EResult err = MN<MachineNodeJawAdapter>().SetRotation(RotationCenter, RotationAxis, RotationAngle);
               
                    Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.Redraw);
                    UndoStack.RecordPropertyChanged(Owner, this, "RotationAngle", old, value);
               }
          }

          [DefaultValue(typeof(MVector3), "0.0 0.0 0.0"), Category("CAT_Transformation"), 
          TypeConverter(typeof(UnitVector3Converter<LengthConverter, MVector3>)),
          SRUnitDescription(typeof(LengthConverter))]
          public MVector3 RotationCenter
          {
               get { return __Node.AlwaysClone(JawAdapter.Transformation).GetRotationCenter(); }
               set
               {
                    var old = RotationCenter;

                    var t = __Node.AlwaysClone(JawAdapter.Transformation);
                    var r = new Rotation(t.Rotation);
                    r.RotCenter = value;
                    JawAdapter.Transformation = t.SetRotation(r) ? null : t;

                    // Same re-read as for the axis and angle, so the new center is sent together
                    // with the current axis and angle.
                    EResult err = MN<MachineNodeJawAdapter>().SetRotation(RotationCenter, RotationAxis, RotationAngle);
               
                    Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.Redraw);
                    UndoStack.RecordPropertyChanged(Owner, this, "RotationCenter", old, value);
               }
          }

          /// <summary>
          /// Always reports valid and is hidden from the property grid.
          /// </summary>
          [Browsable(false)]
          public bool IsTransformationValid { get { return true; } }

		/// <summary>
		/// Runs the base setup first, then applies translation and rotation only where the stored
		/// transformation has them, so a missing part leaves the machine node's value untouched.
		/// </summary>
		public override void SetMachineNodeProperties(MachineNodeBase thisNode)
		{
               base.SetMachineNodeProperties(thisNode);

               var mn = thisNode as MachineNodeJawAdapter;

			var t = __Node.AlwaysClone(JawAdapter.Transformation);

			// update all transformation {translate + rotate} of the machine adapter

			var trans = t.Translation;
			if (trans != null) { var err = mn.SetTranslation(trans.Trans); }

			var rot = t.Rotation;
			if (rot != null) { var err = mn.SetRotation(rot.RotCenter, rot.RotAxis, rot.RotAngle); }
		}

		#endregion SetMainTransformation


		#endregion Machine node representation


		#region visitors

		/// <summary>
		/// Double dispatch: the visitor's jaw-adapter handler receives this node.
		/// </summary>
		internal override void Accept(TNVisitorBase visitor) { visitor.VisitJawAdapter(this); }

		#endregion visitors

		/// <summary>
		/// Appends four entries after the base ones. The three vectors are split into X, Y and Z
		/// parts so they can be edited one component at a time, and the angle is a single value.
		/// </summary>
		public override void GetSerialEditPropertyNames(List<_SEPD> list)
		{
			base.GetSerialEditPropertyNames(list);

			list.Add(new SEPD<TN_JawAdapter, MVector3>(Properties.Resources.CAT_Transformation, "Translation", Properties.Resources.DN_Translation_Trans,
			                                           new SEPD<MVector3, double>("", "X", "X"),
			                                           new SEPD<MVector3, double>("", "Y", "Y"),
			                                           new SEPD<MVector3, double>("", "Z", "Z")));
			list.Add(new SEPD<TN_JawAdapter, MVector3>(Properties.Resources.CAT_Transformation, "RotationAxis", Properties.Resources.DN_Rotation_RotAxis,
			                                           new SEPD<MVector3, double>("", "X", "X"),
			                                           new SEPD<MVector3, double>("", "Y", "Y"),
			                                           new SEPD<MVector3, double>("", "Z", "Z")));
			list.Add(new SEPD<TN_JawAdapter, double>(Properties.Resources.CAT_Transformation, "RotationAngle", Properties.Resources.DN_Rotation_RotAngle));
			list.Add(new SEPD<TN_JawAdapter, MVector3>(Properties.Resources.CAT_Transformation, "RotationCenter", Properties.Resources.DN_Rotation_RotCenter,
			                                           new SEPD<MVector3, double>("", "X", "X"),
			                                           new SEPD<MVector3, double>("", "Y", "Y"),
			                                           new SEPD<MVector3, double>("", "Z", "Z")));
		}

		#region IMachineNode

		#region Markers

		#region Marker colors

		/// <summary>
		/// A fixed colour that is hidden from the property grid.
		/// </summary>
		[Browsable(false)]
		public Color MarkerColor { get { return Color.Yellow; } }

		#endregion Marker colors

		#endregion Markers

		#endregion IMachineNode

		#endregion methods
	}
}
