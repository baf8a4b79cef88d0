using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	#region UltraOptionSetControlOwnerInfo

	/// <summary>
	/// Embeddable editor owner of the <see cref="UltraOptionSet"/>: the option set editor reads its items,
	/// value and appearances from the control through it.
	/// </summary>
	public class UltraOptionSetControlOwnerInfo : EmbeddableEditorOwnerBase
	{
		private UltraOptionSet control;

		/// <summary>
		/// Initializes a new instance of the UltraOptionSetControlOwnerInfo class for the specified control.
		/// </summary>
		/// <param name="control">The control that owns the editor.</param>
		public UltraOptionSetControlOwnerInfo( UltraOptionSet control )
		{
			this.control = control;
		}

		public override bool DesignMode
		{
			get { return this.control.IsDesignMode; }
		}

		public override Control GetControl( object ownerContext )
		{
			return this.control;
		}

		public override EmbeddableEditorBase GetEditor( object ownerContext )
		{
			return this.control.OptionSetEditor;
		}

		public override EmbeddableUIElementBase GetEditorElement( object ownerContext )
		{
			UIElement mainElement = this.control.UIElement;

			if ( null == mainElement )
				return null;

			return mainElement.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;
		}

		public override object GetValue( object ownerContext )
		{
			return this.control.Value;
		}

		public override IValueList GetValueList( object ownerContext )
		{
			return this.control.ValueList;
		}

		public override bool IsEnabled( object ownerContext )
		{
			return this.control.Enabled;
		}

		public override Color GetImageTransparentColor( object ownerContext )
		{
			return this.control.ImageTransparentColorResolved;
		}

		public override bool GetBorderStyle( object ownerContext, out UIElementBorderStyle borderStyle )
		{
			borderStyle = this.control.BorderStyleResolved;
			return true;
		}

		public override bool ShowKeyboardCues( object ownerContext )
		{
			return this.control.ShouldShowKeyboardCues;
		}

		public override bool ShowHotkeyPrefix( object ownerContext )
		{
			return this.control.UseMnemonics;
		}

		public override bool GetGlyphInfo( GlyphType glyphType, object ownerContext, out GlyphInfoBase glyphInfo )
		{
			glyphInfo = this.control.GlyphInfo;
			return null != glyphInfo;
		}

		public override bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea )
		{
			// The items ask for their custom "ItemAppearance" area, which takes the item appearance before the control's.
			if ( area == EmbeddableEditorArea.Custom && "ItemAppearance" == customArea )
				this.control.ResolveItemAppearance( ref appearance, ref requestedProps );

			this.control.ResolveAppearance( ref appearance, ref requestedProps );
			return true;
		}
	}

	#endregion // UltraOptionSetControlOwnerInfo

	#region UltraOptionSetUIElement

	/// <summary>
	/// Main element of the <see cref="UltraOptionSet"/>: it holds the element of the option set editor inside its borders.
	/// </summary>
	public class UltraOptionSetUIElement : ControlUIElementBase
	{
		/// <summary>
		/// Initializes a new instance of the UltraOptionSetUIElement class.
		/// </summary>
		/// <param name="control">The control the element belongs to.</param>
		public UltraOptionSetUIElement( UltraOptionSet control ) : base( control, control )
		{
		}

		protected override void PositionChildElements()
		{
			UltraOptionSet control = (UltraOptionSet)this.Control;

			UIElementsCollection existingElements = this.childElementsCollection;
			this.childElementsCollection = null;

			EmbeddableUIElementBase editorElement = (EmbeddableUIElementBase)UIElement.ExtractExistingElement( existingElements,
				control.OptionSetEditor.GetEmbeddableElementType(), true );

			editorElement = control.OptionSetEditor.GetEmbeddableElement( this, control.OwnerInfo, control, true, false, false, editorElement );
			editorElement.Rect = this.RectInsideBorders;
			this.ChildElements.Add( editorElement );
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			((UltraOptionSet)this.Control).ResolveAppearance( ref appearance, ref requestedProps );
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		public override UIElementBorderStyle BorderStyle
		{
			get { return ((UltraOptionSet)this.Control).BorderStyleResolved; }
		}

		public override System.Windows.Forms.RightToLeft RightToLeft
		{
			get { return this.Control.RightToLeft; }
		}
	}

	#endregion // UltraOptionSetUIElement
}
