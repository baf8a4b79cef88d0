/*
 * Single-entry drop-down that toggles a nullable property: "set value" when it is currently null,
 * "delete value" otherwise.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using ObjectSelectorEditor = gdml.Design.ObjectSelectorEditor;

using ALDATO.Properties;

namespace ALDATO.Design {
	class NullableValueEditor<T> : ObjectSelectorEditor {

		protected override void FillTreeWithData(Selector selector, ITypeDescriptorContext context, IServiceProvider provider) {
			// The list is rebuilt on every opening because the single entry depends on the
			// property's current value.
			selector.Clear();
			var valueIsNull = (context.PropertyDescriptor.GetValue(context.Instance) == null);
			if(valueIsNull) selector.AddNode(Resources.MSG_SetValue, typeof(T), null);
			else selector.AddNode(Resources.MSG_DeleteValue, typeof(void), null);
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
			var editorValue = base.EditValue(context, provider, value);
			if(editorValue is Type == false) return value;
			var editorValueType = editorValue as Type;
			if(editorValueType.Equals(typeof(void))) return null;
			// Setting a value yields default(T), for example 0 for a numeric T.
			return default(T);
		}
	}
}
