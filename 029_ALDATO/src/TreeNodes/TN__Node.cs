/*
 * Handles the properties common to named nodes: the name, detail level and annotations, all stored
 * on the GDML node. A rename can be vetoed by the document. Once accepted, the rename is recorded
 * for undo, reported to the owner, passed on to any machine node and followed by refresh actions.
 * Namespace builds the full name recursively through TN__Node parents. SetMachineNodeProperties
 * copies these values to a machine node, and FillContextMenu adds a select-in-project button.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using Infragistics.Win.UltraWinToolbars;
using gdml_dotNet      = gdml.Nodes;
using LocalNodes       = gdml.Nodes.V01_00;
using MachineNodes     = BrateTor.SimNCMachineApi;
using TypeConverters   = ALDATO.Design;
using MD               = ALDATO.Design;
using        R         = ALDATO.Properties.Resources;

namespace ALDATO.TreeNodes
{
	/// <summary>Generic item</summary>
	/// <seealso cref="ALDATO.TreeNodes.TN" />
	[MD.NodeNameProperty("NodeName")]
	public abstract class TN__Node : TN
	{
		/// <summary>Initializes a new instance of the <see cref="TN__Node" /> class.</summary>
		/// <param name="gdmlNode">The GDML node.</param>
		/// <param name="parentTreeNode">The parent tree node.</param>
		protected TN__Node(gdml.Nodes.V01_00._Node gdmlNode, TN parentTreeNode)
			: base(gdmlNode, parentTreeNode)
		{}

	#region Типизированный узел Gdml
	/// <summary>Свойство <see cref="GdmlNode"/> c типом <see cref="_Node"/></summary>
		internal LocalNodes._Node _Node => GdmlNode as LocalNodes._Node;
	#endregion

	#region Свойства
		/// <summary>Имя узла -- атрибут name</summary>
		[Category("CAT_Common")]
		public string NodeName
		{
			get => _Node.NodeName;
			set
			{
				// If the document rejects the new name, nothing changes and no undo entry is made.
				if( !View.GdmlDocument.BeforeNodeRename(_Node, value) )
					return;

				string oldVal = _Node.NodeName;
				_Node.NodeName = value;
				UndoStack.RecordPropertyChanged(Owner, this, A.j.fx(29371), oldVal, value);
				// The owner is told the node changed after the name is stored and recorded.
				Owner.OnNodesChanged(_Node);

				// There may be no machine node yet, in which case only the GDML name changes.
				var mn = GetMachineNode();
				if( mn != null )
					mn.SetMachineNodeName(value);

				Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid |
					UpdateActions.ConfigurationPanel | UpdateActions.UpdateTreeNode);
				// Axis nodes also refresh the axis list panel.
				if( this is TN__Axis )
					Program.AddUpdateActions(UpdateActions.AxisListPanel);
			}
		}

		/// <summary>Имя узла -- атрибут name</summary>
		[Category("CAT_Common")]
		[ReadOnly(true)]
		public string FullNodeName => string.IsNullOrEmpty(NodeName) ? "" : Namespace;

		/// <summary>Рекурсивное формрование <see cref="FullNodeName"/></summary>
		internal string Namespace => (ParentTreeNode is TN__Node ? (ParentTreeNode as TN__Node).Namespace : "") + (string.IsNullOrEmpty(NodeName) ? "" : A.j.fx(9267) + NodeName);

		/// <summary>Детализация графического представления</summary>
		[Category("CAT_Common")]
		public byte? DetailLevel
		{
			get => _Node.DetailLevel;
			set
			{
				var oldValue = _Node.DetailLevel;
				// Stores the new level first, then records old and new values for undo.
				_Node.DetailLevel = value;
				Program.AddUpdateActions(UpdateActions.DocumentModified);
				UndoStack.RecordPropertyChanged(Owner, this, A.j.fx(30395), oldValue, value);
			}
		}

		/// <summary>Аннотации</summary>
		[Category("CAT_Common")]
		[TypeConverter(typeof(TypeConverters.CollectionCountTypeConverter<MD.NoCollectionExclude, LocalNodes.Annotation>))]
		[Editor(typeof(ALDATO.Design.CollectionEditorEx<MD.NoCollectionExclude, LocalNodes.Annotation>), typeof(System.Drawing.Design.UITypeEditor))]
		public System.Collections.ObjectModel.ObservableCollection<LocalNodes.Annotation> Annotations => _Node.Annotations;
	#endregion

		/// <inheritdoc />
		public override void SetMachineNodeProperties(MachineNodes.MachineNodeBase thisNode)
		{
			base.SetMachineNodeProperties(thisNode);
			thisNode.MachineNodeName = NodeName;
			// A null detail level is sent to the machine node as -1.
			thisNode.DetailLevel = DetailLevel ?? -1;

			// Clears the machine node's annotations before re-adding them, so it mirrors
			// Annotations exactly and keeps no old entries.
			thisNode.RemoveAllAnnotations();
			foreach( var annotation in Annotations )
				thisNode.AddAnnotation(annotation.AnnotationName, annotation.Text);
		}

	#region Госсоздьили
		/// <summary>Добавляет в коллекцию свойств контекстного меню дополнительные свойства TN__Node</summary>
		/// <param name="contextMenu">The context menu.</param>
		/// <param name="tbm">The TBM.</param>
		internal override void FillContextMenu(PopupMenuTool contextMenu, UltraToolbarsManager tbm)
		{
			base.FillContextMenu(contextMenu, tbm);

			if( !(GdmlNode is LocalNodes.ComponentReference) ) // ComponentReference переопределяет свойство View, чтобы показывать содержимое, а не свойства.
			{
				var btnSelectInProject = Program.GetButton<ButtonTool>(A.j.fx(30418), tbm);
				// Add returns the index of the new tool. The tool is fetched by that index to tag
				// it with this node and to enable it only for child nodes that may be edited.
				int insAt = contextMenu.Tools.Add(btnSelectInProject);
				ToolBase t = contextMenu.Tools[insAt];
				t.InstanceProps.Tag = this;
				t.SharedProps.Enabled = GdmlNode is LocalNodes._ChildNode && MayEdit;
			}
		}
		#endregion

	#region overrides of TN
		/// <inheritdoc />
		public override void GetSerialEditPropertyNames(List<MD._SEPD> list)
		{
			base.GetSerialEditPropertyNames(list);
			// Name and detail level are registered for serial editing under the common category.
			list.Add(new MD.SEPD<TN__Node, string>(R.CAT_Common, A.j.fx(29371), R.DN_TN__Node_NodeName));
			list.Add(new MD.SEPD<TN__Node, byte?>(R.CAT_Common, A.j.fx(30395), R.DN_TN__Node_DetailLevel));
		}
	#endregion
	}
}
