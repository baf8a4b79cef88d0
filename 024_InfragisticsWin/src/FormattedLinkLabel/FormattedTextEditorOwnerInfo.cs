using System;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinSpellChecker;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// The owner through which the <see cref="FormattedLinkEditor"/> of a formatted text control
	/// reads the control's value, appearances and settings.
	/// </summary>
	public class FormattedTextEditorOwnerInfo : EditorButtonControlBase.EditorButtonOwnerInfo
	{
		#region Private Members

		private UltraFormattedTextEditorBase control;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Creates the owner of the control's editor.
		/// </summary>
		public FormattedTextEditorOwnerInfo( UltraFormattedTextEditorBase control ) : base( control )
		{
			this.control = control;
		}

		#endregion // Constructor

		#region Overrides

		/// <summary>
		/// The control's value.
		/// </summary>
		public override object GetValue( object ownerContext )
		{
			return this.control.Value;
		}

		/// <summary>
		/// The control's appearance, or the link appearance the custom area names.
		/// </summary>
		public override bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea )
		{
			if ( EmbeddableEditorArea.Custom == area )
				return this.control.ResolveCustomAreaAppearance( ref appearance, ref requestedProps, customArea );

			this.control.ResolveAppearance( ref appearance, ref requestedProps );
			return true;
		}

		/// <summary>
		/// The control draws the borders itself, so the editor's element has none.
		/// </summary>
		public override bool GetBorderStyle( object ownerContext, out UIElementBorderStyle borderStyle )
		{
			borderStyle = UIElementBorderStyle.None;
			return true;
		}

		public override bool GetPadding( object ownerContext, out Size padding )
		{
			padding = this.control.Padding;
			return true;
		}

		public override bool WrapText( object ownerContext )
		{
			return this.control.WrapText;
		}

		public override bool IsMultiLine( object ownerContext )
		{
			return true;
		}

		public override bool IsReadOnly( object ownerContext )
		{
			return this.control.IsReadOnly;
		}

		/// <summary>
		/// The control, which link events report as their context.
		/// </summary>
		public override object GetExternalContext( object ownerContext )
		{
			return this.control;
		}

		public override EmbeddableElementDisplayStyle GetDisplayStyle( object ownerContext )
		{
			UltraFormattedTextEditor editorControl = this.control as UltraFormattedTextEditor;
			return null != editorControl ? editorControl.DisplayStyleResolved : EmbeddableElementDisplayStyle.Standard;
		}

		public override IUltraSpellChecker GetSpellChecker( object ownerContext )
		{
			UltraFormattedTextEditor editorControl = this.control as UltraFormattedTextEditor;
			return null != editorControl ? editorControl.SpellChecker : null;
		}

		#endregion // Overrides
	}
}
