/*
 * Drop-down selector for a reference property of type T. It offers a delete-value entry plus each
 * concrete class in the __Node assembly assignable to T, and turns the choice into null or a new
 * instance.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using ObjectSelectorEditor = gdml.Design.ObjectSelectorEditor;

using gdml.Nodes;

using ALDATO.Properties;


namespace ALDATO.Design {
	class NullableReferenceEditor<T> : ObjectSelectorEditor {

		protected override void FillTreeWithData(Selector selector, ITypeDescriptorContext context, IServiceProvider provider) {
			// The list is filled once and reused on later openings.
			if(selector.Nodes.Count > 0) return;
			selector.AddNode(Resources.MSG_DeleteValue, typeof(void), null);
			foreach(var type in typeof(__Node).Assembly.GetTypes()) {
				if(typeof(T).IsAssignableFrom(type) == false) continue;
				if(type.IsAbstract) continue;
				if(type.IsInterface) continue;
				selector.AddNode(__Node.GetFriendlyNodeName(type), type, null);
			}
			selector.SelectedNode = null;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
			var editorValue = base.EditValue(context, provider, value);
			// A cancelled selection or any non-Type result leaves the current value unchanged.
			if(editorValue is Type == false) return value;
			var editorValueType = editorValue as Type;
			if(editorValueType.Equals(typeof(void))) return null;
			// Activator.CreateInstance needs a public parameterless constructor on the chosen
			// type.
			return Activator.CreateInstance(editorValueType);
		}
	}
}
