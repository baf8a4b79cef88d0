using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	#region TextEditorControlOwnerBase

	/// <summary>
	/// Embeddable editor owner for the controls derived from <see cref="TextEditorControlBase"/>. It answers
	/// the editor's questions from the control's own properties; derived owners add what their control adds.
	/// </summary>
	public class TextEditorControlOwnerBase : EmbeddableEditorOwnerBase
	{
		#region Members

		private TextEditorControlBase textEditorControl;

		#endregion // Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the TextEditorControlOwnerBase class for the specified control.
		/// </summary>
		/// <param name="control">The control that owns the editor.</param>
		public TextEditorControlOwnerBase( TextEditorControlBase control )
		{
			this.textEditorControl = control;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Returns the control that owns the editor.
		/// </summary>
		protected TextEditorControlBase TextEditorControl
		{
			get { return this.textEditorControl; }
		}

		/// <summary>
		/// Returns true when the control is being designed.
		/// </summary>
		public override bool DesignMode
		{
			get { return this.textEditorControl.IsDesignMode; }
		}

		#endregion // Properties

		#region Owner-related

		public override Control GetControl( object ownerContext )
		{
			return this.textEditorControl;
		}

		public override EmbeddableEditorBase GetEditor( object ownerContext )
		{
			return this.textEditorControl.ControlEditor;
		}

		public override EmbeddableUIElementBase GetEditorElement( object ownerContext )
		{
			// Null until the control has built its element tree.
			UIElement mainElement = this.textEditorControl.GetControlUIElement();

			if ( null == mainElement )
				return null;

			return mainElement.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;
		}

		public override object GetValue( object ownerContext )
		{
			return this.textEditorControl.Value;
		}

		public override Type GetDataType( object ownerContext )
		{
			return typeof( string );
		}

		public override bool IsEnabled( object ownerContext )
		{
			return this.textEditorControl.Enabled;
		}

		public override bool IsReadOnly( object ownerContext )
		{
			return this.textEditorControl.ReadOnly;
		}

		public override bool IsNullable( object ownerContext )
		{
			return this.textEditorControl.Nullable;
		}

		public override bool GetNullText( object ownerContext, out string nullText )
		{
			nullText = this.textEditorControl.NullText;
			return true;
		}

		public override bool IsMultiLine( object ownerContext )
		{
			return this.textEditorControl.IsMultiline;
		}

		public override CharacterCasing GetCharacterCasing( object ownerContext )
		{
			return this.textEditorControl.CharacterCasing;
		}

		public override bool GetMaxLength( object ownerContext, out int maxLength )
		{
			// Zero means no limit, as on a TextBox.
			maxLength = this.textEditorControl.MaxLength;
			return maxLength > 0;
		}

		public override bool IsEditorAlwaysInEditMode( EmbeddableEditorBase editor )
		{
			return this.textEditorControl.AlwaysInEditMode;
		}

		public override ImageList GetImageList( object ownerContext )
		{
			return this.textEditorControl.ImageList;
		}

		public override Color GetImageTransparentColor( object ownerContext )
		{
			return this.textEditorControl.ImageTransparentColorResolved;
		}

		public override bool GetBorderStyle( object ownerContext, out UIElementBorderStyle borderStyle )
		{
			borderStyle = this.textEditorControl.BorderStyleResolved;
			return true;
		}

		public override EmbeddableElementDisplayStyle GetDisplayStyle( object ownerContext )
		{
			return this.textEditorControl.DisplayStyleResolved;
		}

		public override bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea )
		{
			// The value areas take the control's appearance; the null value area adds NullTextAppearance.
			if ( area == EmbeddableEditorArea.Text || area == EmbeddableEditorArea.NullText )
			{
				this.textEditorControl.ResolveAppearance( ref appearance, ref requestedProps, area == EmbeddableEditorArea.NullText );
				return true;
			}

			return base.ResolveAppearance( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea );
		}

		public override void ShouldShowOverflowIndicator( object ownerContext, out bool showOverflowIndicator, out bool showToolTip, out Image indicatorImage )
		{
			showOverflowIndicator = this.textEditorControl.ShowOverflowIndicator;
			showToolTip = showOverflowIndicator;
			indicatorImage = this.textEditorControl.HasOverflowIndicatorImage ? this.textEditorControl.OverflowIndicatorImage : null;
		}

		#endregion // Owner-related
	}

	#endregion // TextEditorControlOwnerBase
}
