using System;
using System.Drawing.Design;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// SpinButtonUIElement used for editor buttons. Editor buttons use SpinEditorButton objects which
    /// control the spinning and the appearance of this element.
    /// </summary>
	public class EditorButtonSpinButtonUIElement : SpinButtonUIElement
	{
		// stored reference of the button for which this ui element is created
		private SpinEditorButton spinEditorButton;

		// cache for the ui role 
		private Infragistics.Win.AppStyling.UIRoleCache roleCache;

        /// <summary>
        /// EditorButtonSpinButtonUIElement constructor.
        /// </summary>
        /// <param name="orientation">Horizontal or vertical</param>
        /// <param name="parent">Parent element</param>
        /// <param name="autoRepeatDelay">Autorepeat delay for the embedded scroll buttons</param>
        /// <param name="initialDelay">Initial delay for the scroll buttons</param>
        /// <param name="spinButtons">Spin button settings</param>
        /// <param name="accelerationEnabled">True when need to display accelerated intervals for the scroll buttons when the user clicks and holds for a defined auto repeat accelearation threshold.</param>
        /// <param name="accelerationThreshold">The number of click/scrolls before the scroll intervals are reduced</param>
        /// <param name="acceleratedInterval">The accelerated interval</param>
        public EditorButtonSpinButtonUIElement(
			System.Windows.Forms.Orientation orientation,
			UIElement parent,
			int autoRepeatDelay,
			int initialDelay,
			SpinButtonTypes spinButtons,
			bool accelerationEnabled = false, 
			int accelerationThreshold = 5, 
			int acceleratedInterval = 1)
			: base(orientation, parent, autoRepeatDelay, initialDelay, spinButtons, acceleratedInterval, accelerationThreshold, accelerationEnabled)
		{
		}

		/// <summary>
		/// The button object for with this ui element was created.
		/// </summary>
		public SpinEditorButton Button
		{
			get
			{
				return this.spinEditorButton;
			}
			set
			{
				if ( value == this.spinEditorButton )
					return;

				// Any cached role was resolved from the previous button's UIRoleName, so it is
				// reset before the button changes; the UIRole getter rebuilds it on next use.
				this.roleCache.Reset();

				// Unhook from the old button first so a button that is no longer shown cannot keep
				// dirtying this element.
				if (null != this.spinEditorButton)
					((SubObjectBase)this.spinEditorButton).SubObjectPropChanged -=new SubObjectPropChangeEventHandler(this.OnButtonPropChanged);

				this.spinEditorButton = value;
				
				// The primary context tracks the button, so it becomes null when the button is
				// cleared.
				this.PrimaryContext = this.spinEditorButton;

				// Property changes on the button mark the child elements dirty, so the scroll
				// buttons are rebuilt to reflect them.
				if (null != this.spinEditorButton)
					((SubObjectBase)this.spinEditorButton).SubObjectPropChanged +=new SubObjectPropChangeEventHandler(this.OnButtonPropChanged);
			}
		}
		internal SpinEditorButton ButtonResolved
		{
			get
			{
				return this.spinEditorButton;
			}
		}

		private EmbeddableUIElementBase HighestEditorElement
		{
			get
			{
				// The nearest embeddable ancestor may itself be nested in another editor; the
				// topmost one decides display style and owner.
				EmbeddableUIElementBase highestEditorElement = this.GetAncestor(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;

				if ( null != highestEditorElement )
					highestEditorElement = highestEditorElement.HighestLevelEmbeddableElement;
				
				return highestEditorElement;
			}
		}

		/// <summary>
		/// The ui styling for the this button element. Button element's ui styling goes from most local 
		/// to most global. This ui element's button's ui styling -> owner (for example editor's editor ui role)
		/// -> this ui element's ui styling -> parent's chain of command.
		/// </summary>
		protected internal override UIElementButtonStyle ButtonStyle
		{
			get
			{
				EmbeddableUIElementBase editorElement = this.HighestEditorElement;
				Infragistics.Win.UltraWinEditors.SpinEditorButton button = this.ButtonResolved;
				UIElementButtonStyle style = button != null ? button.GetButtonStyleHelper(this) : UIElementButtonStyle.Default;

				// The editor's display style outranks the button's own style: any style other than
				// Standard forces a matching themed or flat look, even when the button sets a
				// non-default style.
				if ( null != editorElement )
				{
					EmbeddableElementDisplayStyle displayStyle = Utilities.GetButtonDisplayStyle( editorElement, style );
					if ( displayStyle == EmbeddableElementDisplayStyle.WindowsVista )
						return UIElementButtonStyle.WindowsVistaButton;
					else if ( displayStyle == EmbeddableElementDisplayStyle.Office2010 )
						return UIElementButtonStyle.Office2010Button;
					else if ( displayStyle == EmbeddableElementDisplayStyle.Office2013 )
						return UIElementButtonStyle.Office2013Button;
					else if ( displayStyle != EmbeddableElementDisplayStyle.Standard )
						return UIElementButtonStyle.Flat;
				}

				// Only a button left at Default falls through to the owner and then to the base
				// chain.
				if ( UIElementButtonStyle.Default != style )
					return style;

				if ( null != editorElement )
				{
					// This initial value is overwritten by the out parameter; it is returned only
					// when the owner reports a style.
					UIElementButtonStyle borderStyle = UIElementButtonStyle.Button3D;

					if ( editorElement.Owner.GetButtonStyle( editorElement.OwnerContext, out borderStyle ) )
						return borderStyle;
				}

				return base.ButtonStyle;
			}
		}

		/// <summary>
		/// Called when the sub object is dirtied.
		/// </summary>
		/// <param name="propChangeInfo"></param>
		protected virtual void OnButtonPropChanged(PropChangeInfo propChangeInfo)
		{
			// The flag makes repeated property changes dirty the parent once until the children
			// are rebuilt.
			if ( !this.childElementsCollectionDirty )
			{
				this.childElementsCollectionDirty = true;
				
				if (null != this.Parent)
					this.Parent.DirtyChildElements(true);
			}
		}

		/// <summary>
		/// Spins based on the direction and button type.
		/// </summary>
		/// <param name="direction">Supported directions are left, up and down.</param>
		/// <param name="buttonType">Controls what the direction does</param>
		protected override void SpinButtonClick( System.Windows.Forms.ScrollButton direction, SpinButtonTypes buttonType )
		{
			// With no button there is nothing to raise the click on, so the click is ignored.
			if ( this.Button == null )
			{								
				return;
			}

			EmbeddableUIElementBase editorElement = this.HighestEditorElement;

			// Outside edit mode a spin is allowed only when the owner asks for editor button
			// events regardless; with no editor element the check is skipped.
			if ( ! this.Button.Editor.IsInEditMode && null != editorElement && ! editorElement.Owner.AlwaysRaiseEditorButtonEvents( editorElement.OwnerContext ) )
				throw new NotSupportedException( "The editor must be in edit mode." );

			SpinButtonItem item;

			// Left and Down map to the first, previous item or previous page; any other direction
			// maps to last, next item or next page. Unknown button types act as next or previous
			// item.
			switch ( buttonType )
            {
                case Infragistics.Win.SpinButtonTypes.FirstOrLast:
					if ( direction == ScrollButton.Left || direction == ScrollButton.Down )
						item = SpinButtonItem.First;
					else
						item = SpinButtonItem.Last;
					break;
				case Infragistics.Win.SpinButtonTypes.NextOrPreviousItem:
				default:
					if ( direction == ScrollButton.Left || direction == ScrollButton.Down )
						item = SpinButtonItem.PreviousItem;
					else
						item = SpinButtonItem.NextItem;
					break;
				case Infragistics.Win.SpinButtonTypes.NextOrPreviousPage:
					if ( direction == ScrollButton.Left || direction == ScrollButton.Down )
						item = SpinButtonItem.PreviousPage;
					else
						item = SpinButtonItem.NextPage;
					break;
			}

			// Owner and context are null when the element is not inside an editor element.
			SpinButtonClickEventArgs args = new SpinButtonClickEventArgs( this.Button, 
				editorElement == null ? null : editorElement.Owner,
				editorElement == null ? null : editorElement.OwnerContext,
				item );

			this.Button.OnSpinButtonClick( args );
		}

		/// <summary>
		/// Returns true if the spinning can occur in the specified direction and button type.
		/// </summary>
		/// <param name="direction">The direction of the button that was pressed</param>
		/// <param name="buttonType">Type of the button that was pressed</param>
		/// <returns>True if the spinning can occur in the specified direction and button type</returns>
		protected override bool CanSpin( ScrollButton direction, SpinButtonTypes buttonType )
		{
			// With no button every direction is disabled, which keeps SpinButtonClick from being
			// reached through an enabled button.
			if ( ButtonResolved == null)
				return false;

			// Uses the same direction and type mapping as SpinButtonClick, so a direction is
			// enabled only when the button allows the item it would request.
			switch ( buttonType )
            {
                case Infragistics.Win.SpinButtonTypes.FirstOrLast:
					if ( direction == ScrollButton.Left || direction == ScrollButton.Down )
						return ButtonResolved.CanSpinFirst;
					else
					  return ButtonResolved.CanSpinLast;
				case Infragistics.Win.SpinButtonTypes.NextOrPreviousItem:
				default:
					if ( direction == ScrollButton.Left || direction == ScrollButton.Down )
						return ButtonResolved.CanSpinPreviousItem;
					else
					  return ButtonResolved.CanSpinNextItem;
				case Infragistics.Win.SpinButtonTypes.NextOrPreviousPage:
					if ( direction == ScrollButton.Left || direction == ScrollButton.Down )
						return ButtonResolved.CanSpinPreviousPage;
					else
					  return ButtonResolved.CanSpinNextPage;
			}
		}

		/// <summary>
		/// Creates a scroll button.
		/// </summary>
		/// <param name="direction">The direction of the spin button.</param>
		/// <param name="autoRepeatDelay">The spin button's repeat delay.</param>
		/// <param name="initialDelay">The spin button's initial delay.</param>
		/// <param name="buttonType">Left, Up, and Down are supported</param>
		/// <returns></returns>
		protected override SpinScrollButtonUIElement CreateSpinScrollButton( ScrollButton direction, 
			int autoRepeatDelay, int initialDelay, SpinButtonTypes buttonType )
		{
			// The scroll buttons are the editor-specific type, created with this element as
			// parent.
			return new EditorButtonSpinScrollButtonUIElement( this, direction, autoRepeatDelay, initialDelay, buttonType );
		}

		/// <summary>
		/// Positions the child elements of this ui element.
		/// </summary>
		protected override void PositionChildElements( )
		{
			base.PositionChildElements();
		}

		/// <summary>
		/// The ui role object that describes how this ui element should appear.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				// The role is resolved lazily once per button; without a button the base role is
				// returned and nothing is cached, so it is retried on the next call.
				if ( this.roleCache.IsEmpty )
				{
					Infragistics.Win.UltraWinEditors.SpinEditorButton button = this.ButtonResolved;

					if ( null == button )
						return base.UIRole;

					this.roleCache = new Infragistics.Win.AppStyling.UIRoleCache( this, button.UIRoleName );
				}

				return this.roleCache.Role;
			}
		}
	}	
}
