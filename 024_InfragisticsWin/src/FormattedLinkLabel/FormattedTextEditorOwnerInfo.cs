using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// The owner through which the formatted link editor of a formatted text control reads the
	/// control's value and settings.
	/// </summary>
	public class FormattedTextEditorOwnerInfo : EditorButtonControlBase.EditorButtonOwnerInfo
	{
		private UltraFormattedTextEditorBase control;

		/// <summary>
		/// Creates the owner of the given control's editor.
		/// </summary>
		public FormattedTextEditorOwnerInfo(UltraFormattedTextEditorBase control) : base(control)
		{
			this.control = control;
		}

		/// <summary>
		/// Returns the control's value.
		/// </summary>
		public override object GetValue(object ownerContext)
		{
			return this.control.Value;
		}

		/// <summary>
		/// Resolves the control's appearance.
		/// </summary>
		public override bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			EmbeddableEditorArea area, bool hotTracking, string customArea)
		{
			this.control.ResolveAppearance(ref appearance, ref requestedProps);
			return true;
		}

		/// <summary>
		/// Returns the control's border style.
		/// </summary>
		public override bool GetBorderStyle(object ownerContext, out UIElementBorderStyle borderStyle)
		{
			borderStyle = this.control.BorderStyleResolved;
			return true;
		}

		/// <summary>
		/// Returns the control's padding.
		/// </summary>
		public override bool GetPadding(object ownerContext, out Size padding)
		{
			padding = this.control.Padding;
			return true;
		}

		/// <summary>
		/// Returns whether the control is read-only.
		/// </summary>
		public override bool IsReadOnly(object ownerContext)
		{
			return this.control.IsReadOnly;
		}

		/// <summary>
		/// The text may span several lines.
		/// </summary>
		public override bool IsMultiLine(object ownerContext)
		{
			return true;
		}

		/// <summary>
		/// Returns whether the control wraps its text.
		/// </summary>
		public override bool WrapText(object ownerContext)
		{
			return this.control.WrapText;
		}

		/// <summary>
		/// Returns the control's image list.
		/// </summary>
		public override ImageList GetImageList(object ownerContext)
		{
			return this.control.ImageList;
		}

		/// <summary>
		/// Returns the display style of an <see cref="UltraFormattedTextEditor"/>.
		/// </summary>
		public override EmbeddableElementDisplayStyle GetDisplayStyle(object ownerContext)
		{
			UltraFormattedTextEditor editor = this.control as UltraFormattedTextEditor;
			return editor != null ? editor.DisplayStyle : base.GetDisplayStyle(ownerContext);
		}
	}
}
