#region Using directives

using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

#endregion Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// The element of an <see cref="EditorWithCombo"/>: the text of the editor with its drop
	/// down button, placed on the side the editor's <see cref="EditorWithCombo.ButtonAlignment"/>
	/// gives and shown as its <see cref="EditorWithCombo.ButtonDisplayStyle"/> says.
	/// </summary>
	public class EditorWithComboUIElement : EditorWithTextUIElement, ISupportsActiveBorders
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		public EditorWithComboUIElement( UIElement parentElement, EmbeddableEditorOwnerBase owner,
			EmbeddableEditorBase editor, object ownerContext,
			bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip )
			: base( parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip )
		{
		}

		#endregion Constructor

		#region Properties

		private EditorWithCombo EditorWithCombo
		{
			get { return this.Editor as EditorWithCombo; }
		}

		/// <summary>
		/// Returns true if the drop down button is shown now.
		/// </summary>
		internal bool ShouldDisplayDropDownButton
		{
			get
			{
				EditorWithCombo editor = this.EditorWithCombo;

				if ( editor == null )
					return false;

				switch ( editor.ButtonDisplayStyle )
				{
					case ButtonDisplayStyle.Always:
						return true;
					case ButtonDisplayStyle.OnMouseEnter:
						return this.Owner.DesignMode || editor.IsInEditMode || this.IsMouseOverElement;
					case ButtonDisplayStyle.OnFocus:
						return this.Owner.DesignMode || editor.IsInEditMode;
					default:
						return false;
				}
			}
		}

		private bool IsMouseOverElement
		{
			get
			{
				ControlUIElementBase controlElement = this.ControlElement;
				UIElement entered = controlElement != null ? controlElement.LastElementEntered : null;

				return entered != null && ( entered == this || entered.HasAncestor( this ) );
			}
		}

		#endregion Properties

		#region CreateEditorElements

		/// <summary>
		/// Places the drop down button at the side of the client area and takes its width out
		/// of the area left for the text.
		/// </summary>
		protected override ICollection CreateEditorElements( ref Rectangle clientRect, UIElementsCollection oldElements )
		{
			EditorWithComboDropDownButtonUIElement button = (EditorWithComboDropDownButtonUIElement)UIElement.ExtractExistingElement( oldElements, typeof(EditorWithComboDropDownButtonUIElement), true );

			if ( !( this.IncludeEditElements || this.ReserveSpaceForEditElements ) )
				return null;

			bool display = this.IncludeEditElements && this.ShouldDisplayDropDownButton;

			// With OnMouseEnter the space is kept, so the text does not move when the button shows.
			if ( !display && this.EditorWithCombo != null && this.EditorWithCombo.ButtonDisplayStyle == ButtonDisplayStyle.Never )
				return null;

			int buttonWidth = Math.Min( EditorWithTextBaseDropDownButtonUIElement.GetButtonWidth( this.DisplayStyle, this ), clientRect.Width );
			bool alignLeft = this.EditorWithCombo != null && this.EditorWithCombo.ButtonAlignment == ButtonAlignment.Left;

			Rectangle buttonRect = new Rectangle( alignLeft ? clientRect.Left : clientRect.Right - buttonWidth, clientRect.Top, buttonWidth, clientRect.Height );

			clientRect.Width -= buttonWidth;

			if ( alignLeft )
				clientRect.X += buttonWidth;

			if ( !display )
				return null;

			if ( button == null )
				button = new EditorWithComboDropDownButtonUIElement( this );

			button.Rect = buttonRect;

			return new UIElement[] { button };
		}

		#endregion CreateEditorElements

		#region Mouse enter / leave

		/// <summary>
		/// Shows the drop down button of an OnMouseEnter editor.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			base.OnMouseEnter();

			if ( this.EditorWithCombo != null && this.EditorWithCombo.ButtonDisplayStyle == ButtonDisplayStyle.OnMouseEnter )
				this.DirtyChildElements();
		}

		/// <summary>
		/// Hides the drop down button of an OnMouseEnter editor.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			base.OnMouseLeave();

			if ( this.EditorWithCombo != null && this.EditorWithCombo.ButtonDisplayStyle == ButtonDisplayStyle.OnMouseEnter )
				this.DirtyChildElements();
		}

		#endregion Mouse enter / leave

		#region ISupportsActiveBorders

		// The drop down button reads the display style, hot tracking, back colour and button
		// appearance of its editor element through this interface.

		EmbeddableElementDisplayStyle ISupportsActiveBorders.DisplayStyle
		{
			get { return this.DisplayStyle; }
		}

		bool ISupportsActiveBorders.IsMouseOver
		{
			get { return this.IsMouseOverElement; }
		}

		Color ISupportsActiveBorders.BackColor
		{
			get
			{
				AppearanceData appData = new AppearanceData();
				AppearancePropFlags requestedProps = AppearancePropFlags.BackColor;

				this.InitAppearance( ref appData, ref requestedProps );

				return appData.BackColor;
			}
		}

		void ISupportsActiveBorders.ResolveButtonAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps,
			Infragistics.Win.AppStyling.UIRole role, Infragistics.Win.AppStyling.RoleState roleState )
		{
			EmbeddableEditorOwnerBase owner = this.Owner;
			object ownerContext = this.OwnerContext;

			// The role's settings go before or after the owner's button appearance, as the
			// resolution order says; the defaults fill in when the owner resolved none.
			Infragistics.Win.AppStyling.ResolutionOrderInfo order = Infragistics.Win.AppStyling.StyleUtilities.GetResolutionOrder( owner, ownerContext );
			Infragistics.Win.AppStyling.StyleUtilities.ResolveAppearance( true, order, role, ref appData, ref requestedProps, roleState );

			bool resolved = owner.ResolveAppearance( ownerContext, ref appData, ref requestedProps, EmbeddableEditorArea.Button, this.IsHotTracking );

			Infragistics.Win.AppStyling.StyleUtilities.ResolveAppearance( false, order, role, ref appData, ref requestedProps, roleState );

			if ( !resolved )
				EditorWithCombo.ApplyDefaultButtonAppearance( ref appData, ref requestedProps );
		}

		#endregion ISupportsActiveBorders
	}
}
