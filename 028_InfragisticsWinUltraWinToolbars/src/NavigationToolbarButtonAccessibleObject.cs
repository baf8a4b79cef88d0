/*
 * Gives assistive technology one button of a NavigationToolbar: back, forward, or the recent
 * history drop-down. The wrapped AccessibleObject is created on first request and then reused. Its
 * enabled state comes from whether the toolbar can navigate. Its default action moves one place
 * back or forward, or opens the recent history menu. Bounds report the toolbar's whole element
 * rectangle in screen coordinates.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The accessible object of the back, forward or recent history button of a <see cref="NavigationToolbar"/>,
	/// created on first use; its default action is the button's click.
	/// </summary>
	internal class NavigationToolbarButtonAccessibleObject
	{
		private NavigationToolbar toolbar;
		private NavigationToolbarButtonType buttonType;
		private ButtonAccessibleObject accessibleObject;

		internal NavigationToolbarButtonAccessibleObject( NavigationToolbar toolbar, NavigationToolbarButtonType buttonType )
		{
			this.toolbar = toolbar;
			this.buttonType = buttonType;
		}

		internal AccessibleObject AccessibleObject
		{
			get
			{
				// Created lazily and cached, so repeated requests return the same accessible
				// object.
				if ( null == this.accessibleObject )
					this.accessibleObject = new ButtonAccessibleObject( this );

				return this.accessibleObject;
			}
		}

		private bool IsEnabled
		{
			get
			{
				switch ( this.buttonType )
				{
					case NavigationToolbarButtonType.Back:
						return this.toolbar.CanNavigateBack;
					case NavigationToolbarButtonType.Forward:
						return this.toolbar.CanNavigateForward;
					// The recent history button is enabled when navigation is possible in either
					// direction.
					default:
						return this.toolbar.CanNavigateBack || this.toolbar.CanNavigateForward;
				}
			}
		}

		private class ButtonAccessibleObject : AccessibleObject
		{
			private NavigationToolbarButtonAccessibleObject owner;

			internal ButtonAccessibleObject( NavigationToolbarButtonAccessibleObject owner )
			{
				this.owner = owner;
			}

			public override string Name
			{
				// The name is the enum member name, for example "Back" or "RecentHistory".
				get { return this.owner.buttonType.ToString(); }
			}

			public override AccessibleRole Role
			{
				get { return this.owner.buttonType == NavigationToolbarButtonType.RecentHistory ? AccessibleRole.ButtonDropDown : AccessibleRole.PushButton; }
			}

			public override AccessibleStates State
			{
				// An enabled button reports only Focusable, never Focused. A disabled one reports
				// Unavailable.
				get { return this.owner.IsEnabled ? AccessibleStates.Focusable : AccessibleStates.Unavailable; }
			}

			public override AccessibleObject Parent
			{
				get { return this.owner.toolbar.AccessibilityObject; }
			}

			public override Rectangle Bounds
			{
				get
				{
					// The rectangle covers the toolbar's whole element, not just this button. It
					// is empty when there is no element or the element is not attached to a
					// control.
					UIElement element = this.owner.toolbar.UIElement;

					if ( null == element || null == element.Control )
						return Rectangle.Empty;

					return element.Control.RectangleToScreen( element.Rect );
				}
			}

			public override string DefaultAction
			{
				// A disabled button advertises no default action, matching the early return in
				// DoDefaultAction.
				get { return this.owner.IsEnabled ? Shared.SR.GetString( "DefaultAction_ButtonTool_On_Toolbar" ) : null; }
			}

			public override void DoDefaultAction()
			{
				if ( !this.owner.IsEnabled )
					return;

				switch ( this.owner.buttonType )
				{
					case NavigationToolbarButtonType.Back:
						// Moves exactly one place, tagged with the same source the back button
						// uses.
						this.owner.toolbar.NavigateBackInternal( 1, true, NavigationSource.BackButton );
						break;
					case NavigationToolbarButtonType.Forward:
						this.owner.toolbar.NavigateForwardInternal( 1, true, NavigationSource.ForwardButton );
						break;
					default:
						// The menu is positioned from the toolbar element's rectangle. Without an
						// element, nothing is shown.
						UIElement element = this.owner.toolbar.UIElement;
						if ( null != element )
							this.owner.toolbar.ShowRecentHistoryMenu( element.Rect );
						break;
				}
			}
		}
	}
}
