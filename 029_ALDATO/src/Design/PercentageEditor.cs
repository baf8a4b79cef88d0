/*
 * Drop-down editor for a byte property that shows a horizontal TrackBar over the raw 0 to 255
 * range, not over percent. One slider is created per editor instance and reused. Start loads the
 * current value before each drop-down and End clears the editor service afterwards.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ALDATO.Design {
	class PercentageEditor : UITypeEditor {
		class PSlider : TrackBar {
			private PercentageEditor editor;
			private IWindowsFormsEditorService edSvc = null;
			private ITypeDescriptorContext context = null;

			public PSlider(PercentageEditor editor) {
				this.editor = editor;
				this.Minimum = 0;
				this.Maximum = 255;
				this.TickStyle = TickStyle.None;
				// Width is twenty scroll-bar widths and height is one scroll-bar height, so the
				// size follows system metrics.
				this.SetBounds(0, 0, SystemInformation.VerticalScrollBarWidth * 20, SystemInformation.HorizontalScrollBarHeight);
			}

			public void Start(IWindowsFormsEditorService edSvc, ITypeDescriptorContext context, int value) {
				this.edSvc = edSvc;
				this.context = context;
				this.Value = value;
			}

			public void End() {
				this.edSvc = null;
			}
		}

		private PSlider pSlider = null;

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
			return UITypeEditorEditStyle.DropDown;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
			if(provider != null) {
				var edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				// Without a drop-down service, the value is returned untouched.
				if(edSvc == null) return value;
				if(this.pSlider == null) this.pSlider = new PSlider(this);
				// The unboxing cast requires value to be a boxed byte; any other boxed type throws
				// InvalidCastException.
				this.pSlider.Start(edSvc, context, (byte)value);
				edSvc.DropDownControl(this.pSlider);
				// DropDownControl blocks until the drop-down closes, so the slider position read
				// here is the user's final choice.
				value = pSlider.Value;
				this.pSlider.End();
			}
			// When no provider is given, the incoming value is simply converted to a byte.
			return Convert.ToByte(value);
		}
	}
}
